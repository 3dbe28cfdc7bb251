/*
 * Moves the cube along the "demoRoute" spline over four seconds, facing the look target,
 * ping-ponging endlessly.
 */
using UnityEngine;


public class PathTweenGUI : BaseDemoGUI
{
	public Transform cube;
	public Transform optionalLookTarget;

	
	void Start()
	{
		var routeSpline = new GoSpline("demoRoute");
		_tween = Go.to( cube, 4, new GoTweenConfig().positionPath( routeSpline, true, GoLookAtType.TargetTransform, optionalLookTarget ).setIterations( -1, GoLoopType.PingPong ) );
}
}
