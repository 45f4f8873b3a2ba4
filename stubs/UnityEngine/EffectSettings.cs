// Stand-in for the particle-effects asset's EffectSettings component: holds Target and IsHomingMove, and homes toward Target.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
	/// <summary>What the effect (a projectile) flies at.</summary>
	public GameObject Target;

	/// <summary>While true the effect moves toward Target each frame; the game turns it off near the target.</summary>
	public bool IsHomingMove = true;

	// Plain homing speed in units per second (the asset's own value is unknown).
	private const float HomingSpeed = 10f;

	private void Update()
	{
		if (!IsHomingMove || Target == null) return;
		Vector3 here = transform.position;
		Vector3 there = Target.transform.position;
		Vector3 to = there - here;
		float dist = to.magnitude;
		if (dist < 1e-4f) return;
		float step = HomingSpeed * Time.deltaTime;
		transform.position = step >= dist ? there : here + to * (step / dist);
		if (step < dist) transform.LookAt(there);
	}
}
