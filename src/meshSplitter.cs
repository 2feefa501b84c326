/*
 * Each frame pushes a sparse random set of vertices along their normals by sin(time)/5, so the
 * mesh pulses, and rotates by rotateDirection.
 */
using UnityEngine;

public class meshSplitter : MonoBehaviour {

	public Vector3 rotateDirection;

	
	
	void Start () 	
	{
	}
	
	void Update () 
	{
		Mesh m=GetComponent <MeshFilter>().mesh;
		Vector3[] vert=m.vertices;
		Vector3[] norm=m.normals;
		
		for (int i  =0; i<vert.Length; i+=Random.Range (14, 33))
		{
			vert[i]+=norm[i]*Mathf.Sin (Time.timeSinceLevelLoad)/5;
		}
		
		m.vertices=vert;
		
		
		
		transform.Rotate (rotateDirection);
		
	}
}
