using UnityEngine;

public static partial class Objects
{
	static GameObject Forces(string kind, Vector3 at)
	{
		switch (kind)
		{
			default: return null;
		}
	}
}
