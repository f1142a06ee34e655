/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class MouseAimCamera : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
