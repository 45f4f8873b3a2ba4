/*
 * MonoBehaviour exposing two static fields that any script may set.
 */
using UnityEngine;

public class Tudi : MonoBehaviour
{
	public static GameObject mainCamera;
	public static RunnerBehaviour runnerBehaviour;
}
