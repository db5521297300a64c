/*
 * A serializable Unity component whose overridable Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingBullsEye : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
