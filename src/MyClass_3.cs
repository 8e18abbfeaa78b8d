/*
 * Generic subclass of List<T> that adds no members of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClass_3<T> : List<T>{
	
}
