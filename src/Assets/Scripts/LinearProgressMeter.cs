/*
 * Builds a flat rectangle mesh of size.x by size.y, centred on the origin, for the ProgressMeter
 * base class. It also scales the text display's characters to 0.2 of the height.
 */
using UnityEngine;

public class LinearProgressMeter : ProgressMeter {
	public Vector2 size = new Vector2(10f, 2f);
	
	protected override void Awake() {
		progressMeter = new Mesh();
		// The mesh is filled before base.Awake is called.
		InitializeMeter(ref progressMeter);
		
		base.Awake();
		
		if (textDisplay) {
			// With the default height of 2 the character size is 0.4.
			textDisplay.characterSize = 0.2f * size.y;
		}
	}
	
	private void InitializeMeter(ref Mesh meter) {
    	
		Vector3[] verts = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		int[] faces;
		
		float halfWidth = size.x/2;
		float halfHeight = size.y/2;
		

		// Located in the lower left corner
		verts[0] = new Vector3(-halfWidth, -halfHeight);
		uvs[0] = new Vector2(0f, 0f);
		
		verts[1] = new Vector3(-halfWidth, +halfHeight);
		uvs[1] = new Vector2(0f, 1f);
		
		verts[2] = new Vector3(+halfWidth, +halfHeight);
		uvs[2] = new Vector2(1f, 1f);
		
		verts[3] = new Vector3(+halfWidth, -halfHeight);
		uvs[3] = new Vector2(1f, 0f);
		
		// Two triangles, 0-1-2 and 0-2-3, cover the quad. With the default 10 by 2 size the
		// corners sit at x ±5, y ±1, and the UVs span 0 to 1.
		faces = new int[] { 0,1,2, 0,2,3 };
		
		meter.vertices = verts;
		meter.uv = uvs;
		meter.triangles = faces;
		
		meter.Optimize();
		
		meter.name = "Meter";
		
		
	}
}
