/*
 * Unity component with one public string field, cale, serialized and shown in the Inspector.
 */
using UnityEngine;

public class MyClass_2 : MonoBehaviour {
	public string cale;
}
