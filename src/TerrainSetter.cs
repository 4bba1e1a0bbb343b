/*
 * Carries a terrain choice by id; TerrainMaster reads the id and then destroys it.
 */
using UnityEngine;

public class TerrainSetter : MonoBehaviour {
	
	public int id;
	public GameObject terrainObject;
	public bool locked; 
}
