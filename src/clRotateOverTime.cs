/*
 * Spins the object every frame: its Euler angles are the angles captured in Start plus
 * rotationVector degrees per second multiplied by Time.time.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clRotateOverTime : MonoBehaviour
{
	
	// Vector3 containing the desired rotation path
	public Vector3				rotationVector ;
		
	private Vector3				initialRotation ;
	
	
	void Start ()
	{
		initialRotation = transform.eulerAngles ;
	}
	
	void Update ()
	{
		transform.rotation = Quaternion.Euler( initialRotation + ( rotationVector * Time.time ) ) ;
	}
}
