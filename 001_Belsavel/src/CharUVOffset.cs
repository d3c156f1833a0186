/*
 * Shifts the main texture offset of one of two listed materials to a preset entry in offsets. When
 * the material slot is missing or unassigned it logs a message instead of acting.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharUVOffset : MonoBehaviour 
{

	private const int kMtlOne = 0;
	private const int kMtlTwo = 1;

	public List<Material> materials;
	public List<Vector2> offsets;


	/// <summary>
	/// offsetIndex must be a valid index into offsets. SetTextureOffset changes the material object
	/// itself, so every renderer sharing it shows the new offset.
	/// </summary>
	public void OffsetUVFirstMtl(int offsetIndex)
	{
		if( materials.Count >= 1 )
		{
			if(materials[0] == null)
			{
				Debug.Log( "Please assign a material to mtl 1!" );
			}
			else
			{
				materials[0].SetTextureOffset( "_MainTex", offsets[ offsetIndex ] );
			}
		}
		else
		{
			Debug.Log( "You have not specified enough materials!" );
		}
	}

	public void OffsetUVSecondMtl(int offsetIndex)
	{
		if( materials.Count >= 2 )
		{
			if( materials[1] == null )
			{
				Debug.Log( "Please assign a material to mtl 2!" );
			}
			else
			{
				materials[1].SetTextureOffset( "_MainTex", offsets[ offsetIndex ] );
			}
		}
		else
		{
			Debug.Log( "You have not specified enough materials!" );
		}
	}
}
