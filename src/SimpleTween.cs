/*
 * Tweens the cube to (9, 4, 0) while turning it green over four seconds, ping-ponging endlessly.
 */
using UnityEngine;


public class SimpleTween : BaseDemoGUI
{
	public Transform cube;

	
	void Start()
	{
		_tween = Go.to( cube, 4, new GoTweenConfig()
			.position( new Vector3( 9f, 4f, 0f ) )
			.materialColor( Color.green )
			.setIterations( -1, GoLoopType.PingPong ) ); 
	}
}
