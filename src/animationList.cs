using System;
using UnityEngine;

using Valvador.Common;

/// <summary>
/// This is serializable so the clips can be assigned in the Inspector.
/// </summary>
[Serializable]
public class animationList {
	
	/*These four are the very basic animations
	  For most cases they should suffice for the animation side of the game*/
	public AnimationClip shakeTop, shakeDown, shakeLeft, shakeRight;
	
	/*Really strong scale animation*/
	public AnimationClip shakeScale;
	
}
