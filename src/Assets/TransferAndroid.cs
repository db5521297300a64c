/*
 * Declares only an empty Main method and adds no other behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class TransferAndroid : MonoBehaviour {

	public virtual void Main() {
	}
}
