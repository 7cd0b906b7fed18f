/*
 * Serializable pairing of a shader property name with a flag that marks it as normal.
 */
using UnityEngine;

[System.Serializable]
public class ShaderProperties
{

	public ShaderProperties(bool normal, string name)
	{
		markAsNormal = normal;
		propertyName = name;
	}

	public bool markAsNormal;

	public string propertyName;
}
