using UnityEngine;

public static partial class Objects
{
	static GameObject Balls(string kind, Vector3 at)
	{
		switch (kind)
		{
			default: return null;
		}
	}
}
