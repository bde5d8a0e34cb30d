/*
 * Inverts the attached mesh at start: it negates every normal, reverses each triangle's winding in
 * every submesh, and then gives the result to the MeshCollider.
 */
using UnityEngine;

[RequireComponent (typeof(MeshFilter))]
public class ReverseNormals: MonoBehaviour {

	void Start () {
		MeshFilter filter = GetComponent(typeof (MeshFilter)) as MeshFilter;
		if (filter != null) {
			Mesh mesh = filter.mesh;
			
			Vector3[] normals = mesh.normals;
			for (int i=0;i<normals.Length;i++)
				normals[i] = -normals[i];
			mesh.normals = normals;
			
			for (int m=0;m<mesh.subMeshCount;m++) {
				int[] triangles = mesh.GetTriangles(m);
				// Swapping two indices of each triangle reverses its winding, which turns the face
				// inward.
				for (int i=0;i<triangles.Length;i+=3) {
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
		}
		
		GetComponent<MeshCollider>().sharedMesh = filter.mesh;
	}
}
