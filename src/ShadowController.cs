/*
 * At Awake, creates a directional light named ShadowLight that casts hard shadows at
 * shadowDirection with shadowTransparency strength, and sets the global quality level to the
 * SHADOW_TYPE value, so LOW selects level 3.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour {
	
	private GameObject gobjShadow;
	public ShadowController.SHADOW_TYPE shadowType;
	public Vector3 shadowDirection = new Vector3(90, 0, 0);
	public float shadowTransparency = 0.6f;
	
	public enum SHADOW_TYPE
	{
		LOW  = 3,
		MIDDLE = 4,
		High = 5
	}
	
    private void Awake()
	{
		gobjShadow = new GameObject();
		gobjShadow.name = "ShadowLight";
		gobjShadow.transform.localEulerAngles = shadowDirection;
		Light light = gobjShadow.AddComponent<Light>();
		light.type = LightType.Directional;
		light.shadows = LightShadows.Hard;
		light.shadowStrength = shadowTransparency;
		QualitySettings.SetQualityLevel((int) shadowType);
    }
}
