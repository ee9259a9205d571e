using UnityEngine;

public class ParticleController : MonoBehaviour {
	
	private ParticleSystem _particleSystem;
	
	public ParticleEmitter[] emitters;
	
	void Start () {
		if (emitters!=null) {
			if (emitters.Length == 0) {
				//no emitters were assigned, assume the component is particleSystem
				_particleSystem = particleSystem;
			}
		} else {
			//no emitters were assigned, assume the component is particleSystem
			_particleSystem = particleSystem;
		}
	}
	
	public void playParticleEffect() {
		if (_particleSystem!=null) {
			_particleSystem.Play();
		} else {
			for (int i = 0; i < emitters.Length; i++) {
				emitters[i].emit = true;
			}
		}
	}
	
	public void stopParticleEffect() {
		if (_particleSystem!=null) {
			_particleSystem.Stop();
		} else {
			for (int i = 0; i < emitters.Length; i++) {
				emitters[i].emit = false;
			}
		}
	}
	
}
