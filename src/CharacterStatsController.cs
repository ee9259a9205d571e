using UnityEngine;

public class CharacterStatsController : MonoBehaviour {
	
	public UISprite PowerStats;
	public UISprite JumpStats;
	public UISprite SpeedStats;
	
	public void setStatsFromCharacter(CharacterData charData)
	{
        
		float power;
		float boost;
		float speed;
		
		//Speed data. It's all in a line so you just need to normalize the values
		WalkingStatsSerializable walkStats = charData.stats;
		
		speed = (walkStats.RUN_SPEED-3.9f) *2 + walkStats.ACCELERATION-3.9f;
		if(speed<0){
			speed=.1f;
		}
		speed = speed/(14f);
		
		
		//Boost data. It's different for SpeedMultiplier and Duration
		boost = (charData.boostStats.BOOST_DURATION-3.7f) * (charData.boostStats.SPEED_MULTIPLIER * walkStats.RUN_SPEED - walkStats.RUN_SPEED);
		//AKA boost = (current boost data value - minBoostDataValueYoullUse) * (boost added)
		boost = boost/(40f);
		
		//Power Data. You'll have to use the mass as well
		power = charData.attackStats.force*charData.mass;
		power+=200f;
		power = Mathf.Sqrt(power);
		power = power/(650f);
		
		setStats(power,boost,speed);
	}
	
	//Between 0 and 1 
	public void setStats(float power, float boost, float speed)
	{
        if (power > 1f)
        {
            power = 1f;
        }
        else if (power < 0.05f)
        {
            power = 0.05f;
        }

        if (boost > 1f)
        {
            boost = 1f;
        }
        else if (boost < 0.05f)
        {
            boost = 0.05f;
        }

        if (speed > 1f)
        {
            speed = 1f;
        }
        else if (speed < 0.05f)
        {
            speed = 0.05f;
        }
        
        PowerStats.fillAmount = power;
        JumpStats.fillAmount = boost;
        SpeedStats.fillAmount = speed;
    }
}
