/*
 * Each frame, moves the main camera vertically to follow the spawned "Gluddle(Clone)" object.
 */
using System;
using UnityEngine;

[Serializable]
public class CamScript : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // The lookup runs every frame, so a clone spawned later is picked up.
        globGluddle = GameObject.Find("Gluddle(Clone)");
        if (!globGluddle) return;
        // The camera follows only while the object is above it. Otherwise it returns to y = -1.5.
        if (!(globGluddle.transform.position.y <= Camera.main.transform.position.y))
        {
            Vector3 position = Camera.main.transform.position;
            position.y = globGluddle.transform.position.y;
            Camera.main.transform.position = position;
        }
        else
        {
            Vector3 position = Camera.main.transform.position;
            position.y = -1.5f;
            Camera.main.transform.position = position;
        }
    }

    public virtual void Main()
    {
    }

    public CamScript()
    {
    }

    public GameObject globGluddle;
}
