/*
 * Applies a time scale, a loop flag and an animation name to a given Spine SkeletonAnimation.
 */
using UnityEngine;
using Spine.Unity;

public class meAnimationController : MonoBehaviour {

public void SetAnimation (SkeletonAnimation _skeletionAnimation, float _animationTimeScale, string _animationName, bool _isLooping)
{
	_skeletionAnimation.timeScale = _animationTimeScale;
	_skeletionAnimation.loop = _isLooping;
	// Setting AnimationName starts the named animation, so speed and looping are set before it.
	_skeletionAnimation.AnimationName = _animationName;
}

}
