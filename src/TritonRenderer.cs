/*
 * Finds a TritonUnity at Awake and draws it after each camera render.
 */
using UnityEngine;

public class TritonRenderer : MonoBehaviour
{
	private TritonUnity triton;
	
	public void Awake()
	{
		triton = (TritonUnity)FindObjectOfType(typeof(TritonUnity));
	}
	
	public void OnPostRender()
	{
		// If none was found at Awake, nothing draws.
		if (triton != null) {
			triton.Draw();
		}
	}
}
