/*
 * Advances the assigned particle system by real elapsed time while the game's time scale is near
 * zero.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour 
{
	
	public ParticleSystem particleSystem;
	
	void Update() 
	{
		if( 	Time.timeScale < 0.01f )
		{
			particleSystem.Simulate(Time.unscaledDeltaTime, true, false);	
		}
	}

}
