using System.Linq;
using UnityEngine;
using System;

public partial class LBLandscapeTerrain {

	/// <summary>
	/// Stitch the edge of a terrain with one of more other terrain
	/// </summary>
	/// <returns>TRUE if the terrain edge has been successfully stitched to one of more other terrain</returns>
	/// <param name="terrain1">The terrain we are adjusting the heights to</param>
	/// <param name="terrain1Edge">The edge of terrain1 we are adjusting the height to</param>
	/// <param name="terrain1Bounds">Terrain1 bounds.</param>
	/// <param name="stitchToTerrains">Terrains that the edge of terrain1 must be adjusted to stitch with</param>
	/// <param name="StitchEdgeDistanceInMetres">How many metres to blend the stitching on terrain 1</param>
	/// <param name="StitchLandscapeWeight">This determines how much of the landscape to alter to create the stitch. 1 = alter all, 0.5 = alter half of landscape to make up the height difference, 0 = only alter terrain edge</param>
	/// <param name="SetNeighbours">Build the neighbour data for the two landscapes</param>
	public static bool StitchTerrainEdge(LBLandscape landscape1,
	                                     LBLandscape landscape2,
	                                     Terrain terrain1,
	                                     string terrain1Edge,
	                                     Rect terrain1Bounds,
	                                     Terrain[] stitchToTerrains,
	                                     int StitchEdgeDistanceInMetres,
	                                     float StitchLandscapeWeight,
	                                     bool SetNeighbours) {

		// Returns false whenever validation fails; only the two blend branches set it, so a true
		// result means the heights of terrain1 were written back.
		bool isStitched = false;
		string[] edges = new string[] { "TOP", "RIGHT", "LEFT", "BOTTOM"};

		// i = horizontal position on heightmap of terrain 1
		// t = vertical position on heightmap of terrain 1
		// a = horiontal position counting from edge being adjusted on terrain1 heightmap
		// j = vertical position counting from edge being adjusted on terrain1 heightmap
		int i = 0, j = 0, a = 0, t = 0, w = 0, heightmapResolution = 0;
		// currentStitch starts at -1 and lastStitch at -2 so "no match" (-2) never equals "no open
		// terrain" (-1), and the first match always loads a heightmap.
		int currentStitch = -1, lastStitch = -2;
		float shortestDistance = float.PositiveInfinity, distance = 0.0f;
		float[,] mHeightMap1;
		// Holds the heightmap of the terrain currently being stitched to. It is read once when the
		// stitch terrain changes and written back with SetHeightsDelayLOD when the stitch moves to
		// another terrain or the edge is finished.
		float[,] hMap2 = new float[1, 1];
		float height = 0f, idh = 0f, min1 = 0f;
		Vector3 vert1 = Vector3.zero, l1Edge1 = Vector3.zero, l1Edge2 = Vector3.zero, edgePos = Vector3.zero;
		Vector3 t1pos = Vector3.zero, t2pos = Vector3.zero, t2size = Vector3.zero;
		Rect t2RectBounds = new Rect();
		Rect t1RectBoundsExpanded = new Rect();
		// The width and height of each candidate terrain's rect grow by 0.005 so that a point
		// lying exactly on its far edge still passes Rect.Contains, whose max bound is exclusive.
		float heightExpansion = 0.005f;
		int StitchEdgeDistance = 0;

		// Upper-cased before the edge check, so "left" and "Left" are accepted the same as "LEFT".
		terrain1Edge = terrain1Edge.ToUpper();

		if (terrain1 == null) {
			Debug.LogError("StitchTerrainEdge - the terrain is null");
		} else if (!edges.Contains(terrain1Edge)) {
			Debug.LogError("StitchTerrainEdge - " + terrain1Edge + " is not a defined edge type");
		} else if (stitchToTerrains == null) {
			Debug.LogError("StitchTerrainEdge - stitchToTerrains is null");
		} else if (stitchToTerrains.Length == 0) {
			Debug.LogError("StitchTerrainEdge - stitchToTerrains does not contain any terrain");
		} else if (StitchEdgeDistanceInMetres < 1) {
			Debug.LogError("StitchTerrainEdge - StitchEdgeDistance cannot be less than 1 metre");
		} else if (StitchEdgeDistanceInMetres > Mathf.RoundToInt(terrain1.terrainData.size.x) || StitchEdgeDistanceInMetres > Mathf.RoundToInt(terrain1.terrainData.size.z)) {
			Debug.LogError("StitchTerrainEdge - StitchEdgeDistance cannot be greater than " + Mathf.Min(terrain1.terrainData.size.x, terrain1.terrainData.size.z).ToString());
		} else {

			heightmapResolution = terrain1.terrainData.heightmapResolution;
			vert1 = terrain1.terrainData.heightmapScale;
			// Converts metres to heightmap samples. For example, 50 m on a 1000 m tile with 513
			// samples (scale about 1.95) gives a result of 26.
			StitchEdgeDistance = Mathf.RoundToInt(StitchEdgeDistanceInMetres / vert1.x);

			// Get the heights from terrain 1
			mHeightMap1 = terrain1.terrainData.GetHeights(0, 0, heightmapResolution, heightmapResolution);

			// Loop through the edge of terrain1
			if (terrain1Edge == "LEFT" || terrain1Edge == "RIGHT") {
				// Loop through the heightmap rows (z heightmap resolution)
				for (i = 0; i < heightmapResolution; i++) {

					// Loop through the heightmap columns (x heightmap resolution)
					if (terrain1Edge == "LEFT") {
						// On the LEFT edge, t counts columns inward from x = 0. Each of the first
						// StitchEdgeDistance columns is blended.
						for (t = 0; t < StitchEdgeDistance; t++) {

							// Get the height on the heightmap (normalised)
							height = mHeightMap1[i, t];

							// Get the world position of the terrain height
							l1Edge1.x = vert1.x * t + terrain1Bounds.xMin;
							l1Edge1.z = vert1.z * i + terrain1Bounds.yMin;
							l1Edge1.y = vert1.y * height + terrain1.transform.position.y;

							// On the first iteration calculate the world position on the edge of the terrain and 
							// the height it is currently set to so we can adjust heights of terrains this is being
							// stitched to
							if (t == 0) {
								// The height on the shared edge is caught only at the outermost
								// sample, t == 0. Every inner sample in this row is blended toward
								// that value.
								idh = height;
								l1Edge2.x = terrain1Bounds.xMin;
								l1Edge2.z = l1Edge1.z;
								l1Edge2.y = vert1.y * idh + terrain1.transform.position.y;
								// edgePos lies on the shared line itself. StitchAdjustHeights
								// samples the neighbour here to get the height it must meet.
								edgePos = new Vector3(terrain1Bounds.xMin, 0, l1Edge1.z);
							}

							// Get the iteration count
							a = t;

							// Calculate the world position
							t1pos = new Vector3(terrain1Bounds.xMin - a * vert1.z, 0, l1Edge1.z);

							// Set the coordinates to the world position coordinates
							coords.x = t1pos.x;
							// Rect.Contains takes a Vector2, so world z goes into coords.y.
							coords.y = t1pos.z;

							// Reset values so we can determine the most suitable terrain to match
							lastStitch = -2;
							shortestDistance = float.PositiveInfinity;
							distance = 0f;

							// Loop through each terrain to search for the terrain that shares the edge
							for (int k = 0; k < stitchToTerrains.Length; k++) {

								// Get the size and bounds of the current terrain and create an 
								// expanded size to check that the world position fits between the two terrains
								t2pos = stitchToTerrains[k].transform.position;
								t2size = stitchToTerrains[k].terrainData.size;
								t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								t1RectBoundsExpanded = new Rect(t2RectBounds.xMin, t2RectBounds.yMin, t2RectBounds.width + heightExpansion, t2RectBounds.height + heightExpansion);

								// If we are on the top or bottom being checked for stitching then we must try and find a terrain that contains those edge coordinates
								if (i == 0 || i == heightmapResolution - 1) {
									// A corner sample can fall inside two or three neighbours, so
									// on the first and last rows every containing terrain is
									// tested and the one whose origin is nearest terrain1's origin
									// wins. This keeps the corner choice deterministic.
									if (t1RectBoundsExpanded.Contains(coords)) {

										// Calculate the distance between the origins of terrain1 with each terrain
										distance = DistanceBetweenTerrainOriginsSquared(ref terrain1Bounds, t2RectBounds);

										// If the current terrain is shorter than any previous terrain then set the
										// current terrain origin to the shortest distance and set the stitch to this terrain
										if (distance < shortestDistance) {
											shortestDistance = distance;
											lastStitch = k;
										}
									}
								} else {

									// If this terrain is being stitched with another terrain then it doesn't matter which other terrain we
									// stitch to so set stitch and exit the loop
									if (t1RectBoundsExpanded.Contains(coords)) {
										// Away from the corners only one neighbour can hold the
										// point, so the first match ends the search.
										lastStitch = k;
										break;
									}
								}
							}

							// If a current stitch was found then proceed with the terrain height stitching
							if (lastStitch >= 0) {

								// Check if the terrain being stiched is the actual terrain we want to stitch
								if (lastStitch != currentStitch) {

									// Set the heights for an existing stitch
									if (currentStitch >= 0 && hMap2 != null) {
										// The previous neighbour's heights are written before the
										// next one is read. Without this, edits to a neighbour
										// would be lost each time the stitch moves between
										// terrains along the edge.
										stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
										hMap2 = null;
									}

									// Get the height map for the new stitch
									hMap2 = stitchToTerrains[lastStitch].terrainData.GetHeights(0, 0, stitchToTerrains[lastStitch].terrainData.heightmapResolution, stitchToTerrains[lastStitch].terrainData.heightmapResolution);

									// Set up neighbour connections
									if (SetNeighbours) {
										// Neighbours are linked once per change of stitch terrain,
										// not once per sample.
										UpdateNeighbours(landscape1, landscape2, terrain1, stitchToTerrains[lastStitch], terrain1Edge);
									}

									// Set the new continue position
									currentStitch = lastStitch;
								}

								// Find the height offset between the two terrains
								min1 = terrain1.transform.position.y - stitchToTerrains[lastStitch].transform.position.y;

								// Only check the size and world position of the tile when on the edge because
								// this loop has already been done
								if (i == 0 || i == heightmapResolution - 1) {
									// Get the resolution for the current stitched terrain and recalculate the last
									// bounds and world position
									w = stitchToTerrains[lastStitch].terrainData.heightmapResolution;
									t2pos = stitchToTerrains[lastStitch].transform.position;
									t2size = stitchToTerrains[lastStitch].terrainData.size;
									t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								}

								// Adjust the heights of the terrains
								StitchAdjustHeights(stitchToTerrains[lastStitch].terrainData, i, t, idh, a, vert1, mHeightMap1, hMap2, height, min1, t1pos, edgePos, StitchEdgeDistance, t2pos, t2size, w, StitchLandscapeWeight);
							}
						}
					} else {

						// Walks inward from the last column. The strict ">" blends
						// StitchEdgeDistance - 1 columns, one fewer than the LEFT branch.
						for (t = heightmapResolution - 1; t > heightmapResolution - StitchEdgeDistance; t--) {

							height = mHeightMap1[i, t];

							l1Edge1.x = vert1.x * t + terrain1Bounds.xMin;
							l1Edge1.z = vert1.z * i + terrain1Bounds.yMin;
							l1Edge1.y = vert1.y * height + terrain1.transform.position.y;

							if (t == heightmapResolution - 1) {
								idh = height;
								l1Edge2.x = terrain1Bounds.xMax;
								l1Edge2.z = l1Edge1.z;
								l1Edge2.y = vert1.y * idh + terrain1.transform.position.y;
								edgePos = new Vector3(terrain1Bounds.xMax, 0, l1Edge1.z);
							}

							// a is the distance in samples from the right edge, so a = 0 on the
							// edge column.
							a = heightmapResolution - 1 - t;
							// Mirrors outward past xMax into the neighbour on the right.
							t1pos = new Vector3(terrain1Bounds.xMax + a * vert1.z, 0, l1Edge1.z);
							coords.x = t1pos.x;
							coords.y = t1pos.z;
							lastStitch = -2;
							shortestDistance = float.PositiveInfinity;
							distance = 0;

							for (int k = 0; k < stitchToTerrains.Length; k++) {
								t2pos = stitchToTerrains[k].transform.position;
								t2size = stitchToTerrains[k].terrainData.size;
								t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								t1RectBoundsExpanded = new Rect(t2RectBounds.xMin, t2RectBounds.yMin, t2RectBounds.width + heightExpansion, t2RectBounds.height + heightExpansion);

								if (i == 0 || i == heightmapResolution - 1) {
									if (t1RectBoundsExpanded.Contains(coords)) {
										distance = DistanceBetweenTerrainOriginsSquared(ref terrain1Bounds, t2RectBounds);
										if (distance < shortestDistance) {
											shortestDistance = distance;
											lastStitch = k;
										}
									}
								} else {
									if (t1RectBoundsExpanded.Contains(coords)) {
										lastStitch = k;
										break;
									}
								}
							}

							if (lastStitch >= 0) {
								if (lastStitch != currentStitch) {
									if (currentStitch >= 0 && hMap2 != null) {
										stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
										hMap2 = null;
									}

									hMap2 = stitchToTerrains[lastStitch].terrainData.GetHeights(0, 0, stitchToTerrains[lastStitch].terrainData.heightmapResolution, stitchToTerrains[lastStitch].terrainData.heightmapResolution);

									// Set up neighbour connections
									if (SetNeighbours) {
										UpdateNeighbours(landscape1, landscape2, terrain1, stitchToTerrains[lastStitch], terrain1Edge);
									}

									currentStitch = lastStitch;
								}

								min1 = terrain1.transform.position.y - stitchToTerrains[lastStitch].transform.position.y;
								if (i == 0 || i == heightmapResolution - 1) {
									w = stitchToTerrains[lastStitch].terrainData.heightmapResolution;
									t2pos = stitchToTerrains[lastStitch].transform.position;
									t2size = stitchToTerrains[lastStitch].terrainData.size;
									t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								}
								StitchAdjustHeights(stitchToTerrains[lastStitch].terrainData, i, t, idh, a, vert1, mHeightMap1, hMap2, height, min1, t1pos, edgePos, StitchEdgeDistance, t2pos, t2size, w, StitchLandscapeWeight);
							}
						}
					}
				}

				// Writes back the last neighbour touched. The loop only flushes when the stitch
				// changes, so without this the final terrain would keep its old heights.
				if (currentStitch >= 0 && hMap2 != null) {
					stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
					hMap2 = null;
				}

				// Terrain1 is written once after every row is done. The arrays are edited in
				// memory until then.
				terrain1.terrainData.SetHeights(0, 0, mHeightMap1);
				isStitched = true;

			} else {

				for (i = 0; i < heightmapResolution; i++) {
					if (terrain1Edge == "BOTTOM") {
						for (j = 0; j < StitchEdgeDistance; j++) {

							// For TOP and BOTTOM, j is the row (z) and i is the column, so the map
							// is indexed [j, i].
							height = mHeightMap1[j, i];

							l1Edge1.x = vert1.x * i + terrain1Bounds.xMin;
							l1Edge1.z = vert1.z * j + terrain1Bounds.yMin;
							l1Edge1.y = vert1.y * height + terrain1.transform.position.y;

							if (j == 0) {
								idh = height;
								l1Edge2.x = l1Edge1.x;
								l1Edge2.z = terrain1Bounds.yMin;
								l1Edge2.y = vert1.y * idh + terrain1.transform.position.y;
								edgePos = new Vector3(l1Edge1.x, 0, terrain1Bounds.yMin);
							}

							a = j;
							// Mirrors downward below yMin, using vert1.x as the step along z.
							t1pos = new Vector3(l1Edge1.x, 0, terrain1Bounds.yMin - a * vert1.x);
							coords.x = t1pos.x;
							coords.y = t1pos.z;
							lastStitch = -2;
							shortestDistance = float.PositiveInfinity;
							distance = 0;

							for (int k = 0; k < stitchToTerrains.Length; k++) {
								t2pos = stitchToTerrains[k].transform.position;
								t2size = stitchToTerrains[k].terrainData.size;
								t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								t1RectBoundsExpanded = new Rect(t2RectBounds.xMin, t2RectBounds.yMin, t2RectBounds.width + heightExpansion, t2RectBounds.height + heightExpansion);

								if (i == 0 || i == heightmapResolution - 1) {
									if (t1RectBoundsExpanded.Contains(coords)) {
										distance = DistanceBetweenTerrainOriginsSquared(ref terrain1Bounds, t2RectBounds);
										if (distance < shortestDistance) {
											shortestDistance = distance;
											lastStitch = k;
										}
									}
								} else {
									if (t1RectBoundsExpanded.Contains(coords)) {
										lastStitch = k;
										break;
									}
								}
							}

							if (lastStitch >= 0) {
								if (lastStitch != currentStitch) {
									if (currentStitch >= 0 && hMap2 != null) {
										stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
										hMap2 = null;
									}

									hMap2 = stitchToTerrains[lastStitch].terrainData.GetHeights(0, 0, stitchToTerrains[lastStitch].terrainData.heightmapResolution, stitchToTerrains[lastStitch].terrainData.heightmapResolution);

									// Set up neighbour connections
									if (SetNeighbours) {
										UpdateNeighbours(landscape1, landscape2, terrain1, stitchToTerrains[lastStitch], terrain1Edge);
									}

									currentStitch = lastStitch;
								}

								min1 = terrain1.transform.position.y - stitchToTerrains[lastStitch].transform.position.y;
								if (i == 0 || i == heightmapResolution - 1) {
									w = stitchToTerrains[lastStitch].terrainData.heightmapResolution;
									t2pos = stitchToTerrains[lastStitch].transform.position;
									t2size = stitchToTerrains[lastStitch].terrainData.size;
									t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								}
								// Arguments go as (row j, column i), the opposite order to the
								// LEFT/RIGHT branches, to keep the [z, x] indexing.
								StitchAdjustHeights(stitchToTerrains[lastStitch].terrainData, j, i, idh, a, vert1, mHeightMap1, hMap2, height, min1, t1pos, edgePos, StitchEdgeDistance, t2pos, t2size, w, StitchLandscapeWeight);
							}
						}
					} else {

						// Like RIGHT, the strict ">" leaves StitchEdgeDistance - 1 rows blended
						// from the top.
						for (j = heightmapResolution - 1; j > heightmapResolution - StitchEdgeDistance; j--) {

							height = mHeightMap1[j, i];

							l1Edge1.x = vert1.x * i + terrain1Bounds.xMin;
							l1Edge1.z = vert1.z * j + terrain1Bounds.yMin;
							l1Edge1.y = vert1.y * height + terrain1.transform.position.y;

							if (j == heightmapResolution - 1) {
								idh = height;
								l1Edge2.x = l1Edge1.x;
								l1Edge2.z = terrain1Bounds.yMax;
								l1Edge2.y = vert1.y * idh + terrain1.transform.position.y;
								edgePos = new Vector3(l1Edge1.x, 0, terrain1Bounds.yMax);
							}

							a = heightmapResolution - 1 - j;
							t1pos = new Vector3(l1Edge1.x, 0, terrain1Bounds.yMax + a * vert1.x);
							coords.x = t1pos.x;
							coords.y = t1pos.z;
							lastStitch = -2;
							shortestDistance = float.PositiveInfinity;
							distance = 0;

							for (int k = 0; k < stitchToTerrains.Length; k++) {
								t2pos = stitchToTerrains[k].transform.position;
								t2size = stitchToTerrains[k].terrainData.size;
								t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								t1RectBoundsExpanded = new Rect(t2RectBounds.xMin, t2RectBounds.yMin, t2RectBounds.width + heightExpansion, t2RectBounds.height + heightExpansion);

								if (i == 0 || i == heightmapResolution - 1) {
									if (t1RectBoundsExpanded.Contains(coords)) {
										distance = DistanceBetweenTerrainOriginsSquared(ref terrain1Bounds, t2RectBounds);
										if (distance < shortestDistance) {
											shortestDistance = distance;
											lastStitch = k;
										}
									}
								} else {
									if (t1RectBoundsExpanded.Contains(coords)) {
										lastStitch = k;
										break;
									}
								}
							}

							if (lastStitch >= 0) {
								if (lastStitch != currentStitch) {
									if (currentStitch >= 0 && hMap2 != null) {
										stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
										hMap2 = null;
									}

									hMap2 = stitchToTerrains[lastStitch].terrainData.GetHeights(0, 0, stitchToTerrains[lastStitch].terrainData.heightmapResolution, stitchToTerrains[lastStitch].terrainData.heightmapResolution);

									// Set up neighbour connections
									if (SetNeighbours) {
										UpdateNeighbours(landscape1, landscape2, terrain1, stitchToTerrains[lastStitch], terrain1Edge);
									}

									currentStitch = lastStitch;
								}

								min1 = terrain1.transform.position.y - stitchToTerrains[lastStitch].transform.position.y;
								if (i == 0 || i == heightmapResolution - 1) {
									w = stitchToTerrains[lastStitch].terrainData.heightmapResolution;
									t2pos = stitchToTerrains[lastStitch].transform.position;
									t2size = stitchToTerrains[lastStitch].terrainData.size;
									t2RectBounds = Rect.MinMaxRect(t2pos.x, t2pos.z, t2pos.x + t2size.x, t2pos.z + t2size.z);
								}
								StitchAdjustHeights(stitchToTerrains[lastStitch].terrainData, j, i, idh, a, vert1, mHeightMap1, hMap2, height, min1, t1pos, edgePos, StitchEdgeDistance, t2pos, t2size, w, StitchLandscapeWeight);
							}
						}
					}
				}

				// Flushes the last neighbour heightmap, as in the LEFT/RIGHT branch.
				if (currentStitch >= 0 && hMap2 != null) {
					stitchToTerrains[currentStitch].terrainData.SetHeightsDelayLOD(0, 0, hMap2);
					hMap2 = null;
				}

				terrain1.terrainData.SetHeights(0, 0, mHeightMap1);
				isStitched = true;

			}
		}

		return (isStitched);
	}

	/// <summary>
	/// Calculates the distance between the origins of two terrains.
	/// </summary>
	/// <returns>Distance between terrain origins squared.</returns>
	/// <param name="terrain1Bounds">Terrain1 bounds.</param>
	/// <param name="l2TerrainBounds">L2 terrain bounds.</param>
	static float DistanceBetweenTerrainOriginsSquared(ref Rect terrain1Bounds, Rect l2TerrainBounds) {
		// Only the lower-left corners are compared. For example, origins (0,0) and (1000,0) give
		// 1,000,000.
		return ((terrain1Bounds.xMin - l2TerrainBounds.xMin) * (terrain1Bounds.xMin - l2TerrainBounds.xMin) + (terrain1Bounds.yMin - l2TerrainBounds.yMin) * (terrain1Bounds.yMin - l2TerrainBounds.yMin));
	}

	/// <summary>
	/// Updates the neighbour reference of the edge that was stitched between landscapes
	/// </summary>
	/// <param name="landscape1">Landscape1.</param>
	/// <param name="landscape2">Landscape2.</param>
	/// <param name="l1Terrain">Landscape1 terrain.</param>
	/// <param name="l2Terrain">Landscape2 terrain.</param>
	/// <param name="l1TerrainEdge">Landscape1 terrain edge.</param>
	private static void UpdateNeighbours(LBLandscape landscape1, LBLandscape landscape2, Terrain l1Terrain, Terrain l2Terrain, string l1TerrainEdge) {

		// Does nothing if any landscape or terrain is missing, so a neighbour from another
		// landscape cannot be half-linked.
		if (landscape1 != null && landscape2 != null && l1Terrain != null && l2Terrain != null) {
			Terrain l1Left = null, l1Right = null, l1Top = null, l1Bottom = null;
			Terrain l2Left = null, l2Right = null, l2Top = null, l2Bottom = null;

			// Terrain1 keeps its own neighbours from landscape1 on the three other sides. Only the
			// stitched side is replaced by l2Terrain.
			switch (l1TerrainEdge.ToUpper()) {
			case "LEFT":
				l1Left = l2Terrain;
				l1Right = landscape1.GetTerrainNeighbour(l1Terrain, "RIGHT");
				l1Top = landscape1.GetTerrainNeighbour(l1Terrain, "TOP");
				l1Bottom = landscape1.GetTerrainNeighbour(l1Terrain, "BOTTOM");
				break;
			case "RIGHT":
				l1Left = landscape1.GetTerrainNeighbour(l1Terrain, "LEFT");
				l1Right = l2Terrain;
				l1Top = landscape1.GetTerrainNeighbour(l1Terrain, "TOP");
				l1Bottom = landscape1.GetTerrainNeighbour(l1Terrain, "BOTTOM");
				break;
			case "TOP":
				l1Left = landscape1.GetTerrainNeighbour(l1Terrain, "LEFT");
				l1Right = landscape1.GetTerrainNeighbour(l1Terrain, "RIGHT");
				l1Top = l2Terrain;
				l1Bottom = landscape1.GetTerrainNeighbour(l1Terrain, "BOTTOM");
				break;
			case "BOTTOM":
				l1Left = landscape1.GetTerrainNeighbour(l1Terrain, "LEFT");
				l1Right = landscape1.GetTerrainNeighbour(l1Terrain, "RIGHT");
				l1Top = landscape1.GetTerrainNeighbour(l1Terrain, "TOP");
				l1Bottom = l2Terrain;
				break;
			}

			// Set the neighbours of terrain 1
			l1Terrain.SetNeighbors(l1Left, l1Top, l1Right, l1Bottom);

			// The facing side of l2Terrain links back to terrain1. The other three sides come from
			// landscape2.
			switch (l1TerrainEdge.ToUpper()) {
			case "LEFT":
				l2Left = landscape2.GetTerrainNeighbour(l2Terrain, "LEFT");
				l2Right = l1Terrain;
				l2Top = landscape2.GetTerrainNeighbour(l2Terrain, "TOP");
				l2Bottom = landscape2.GetTerrainNeighbour(l2Terrain, "BOTTOM");
				break;
			case "RIGHT":
				l2Left = l1Terrain;
				l2Right = landscape2.GetTerrainNeighbour(l2Terrain, "RIGHT");
				l2Top = landscape2.GetTerrainNeighbour(l2Terrain, "TOP");
				l2Bottom = landscape2.GetTerrainNeighbour(l2Terrain, "BOTTOM");
				break;
			case "TOP":
				l2Left = landscape2.GetTerrainNeighbour(l2Terrain, "LEFT");
				l2Right = landscape2.GetTerrainNeighbour(l2Terrain, "RIGHT");
				l2Top = landscape2.GetTerrainNeighbour(l2Terrain, "TOP");
				l2Bottom = l1Terrain;
				break;
			case "BOTTOM":
				l2Left = landscape2.GetTerrainNeighbour(l2Terrain, "LEFT");
				l2Right = landscape2.GetTerrainNeighbour(l2Terrain, "RIGHT");
				l2Top = l1Terrain;
				l2Bottom = landscape2.GetTerrainNeighbour(l2Terrain, "BOTTOM");
				break;
			}

			// Set the neighbours of terrain 2
			l2Terrain.SetNeighbors(l2Left, l2Top, l2Right, l2Bottom);
		}
	}

	/// <summary>
	/// Stitches the edges of two terrain tiles together.
	/// </summary>
	/// <param name="h1tdata">TerrainData of terrain2</param>
	/// <param name="t1Z">Height1 map position on heightmap for terrain1</param>
	/// <param name="t1X">Height1 map position on heightmap for terrain1</param>
	/// <param name="t1EdgeHeight">Normalised height 1 heightmap value at edge</param>
	/// <param name="t1EdgeOffset">How far away from terrain1 edge in pixels</param>
	/// <param name="t1HeightmapScale">Heightmap scale data for terrain 1</param>
	/// <param name="t1HeightMap">Heightmap of terrain1 (first index is z and second is x)</param>
	/// <param name="t2HeightMap">Heightmap of terrain2 (first index is z and second is x)</param>
	/// <param name="t1Height">Terrain1 normalised height</param>
	/// <param name="t1t2WorldPosHeightOffset">Height offset between terrain1 and terrain2</param>
	/// <param name="t2WorldPos">Position of terrain2 on heightmap in world positions</param>
	/// <param name="t2WorldEdgePos">Edges of terrain2 on heightmap in world positions</param>
	/// <param name="edgeWidth">Number of pixels away from terrain1 edge being adjusted</param>
	/// <param name="l2TerrainWorldPosition">World position of terrain2</param>
	/// <param name="l2TerrainSize">Size of terrain 2</param>
	/// <param name="t2HeightmapResolution">Heightmap resolution on the second terrain</param>
	/// <param name="StitchLandscapeWeight">Strength of the stitch between two terrain edges. 1 = stitch between, 0 = joint stitch</param>
	static void StitchAdjustHeights(TerrainData h1tdata, int t1Z, int t1X, float t1EdgeHeight, int t1EdgeOffset, Vector3 t1HeightmapScale, float[,] t1HeightMap, float[,] t2HeightMap, float t1Height, float t1t2WorldPosHeightOffset, Vector3 t2WorldPos, Vector3 t2WorldEdgePos, int edgeWidth, Vector3 l2TerrainWorldPosition, Vector3 l2TerrainSize, int t2HeightmapResolution, float StitchLandscapeWeight) {
		float t1EdgeJoinHeight = 0, t2EdgeJoinHeight = 0, t2JoinHeight = 0, t1JoinHeight = 0, t1Division = 0, t2Division = 0;
		float joinHeight = 0, normalH1PositionX = 0, normalH1PositionZ = 0, normalH2PositionX = 0, normalH2PositionZ = 0, heightmapN2EdgeOffset = 0;
		int h2TerrainHeightmapX = 0, h2TerrainHeightmapZ = 0;

		// Both world positions become 0..1 fractions across terrain2. GetInterpolatedHeight
		// expects these, and they also give the sample index.
		normalH1PositionX = (t2WorldPos.x - l2TerrainWorldPosition.x) / l2TerrainSize.x;
		normalH1PositionZ = (t2WorldPos.z - l2TerrainWorldPosition.z) / l2TerrainSize.z;
		normalH2PositionX = (t2WorldEdgePos.x - l2TerrainWorldPosition.x) / l2TerrainSize.x;
		normalH2PositionZ = (t2WorldEdgePos.z - l2TerrainWorldPosition.z) / l2TerrainSize.z;

		// Rounds to the nearest sample. For example, 0.5 on a 513-sample map gives index 256.
		h2TerrainHeightmapX = Mathf.RoundToInt(normalH1PositionX * (t2HeightmapResolution - 1));
		h2TerrainHeightmapZ = Mathf.RoundToInt(normalH1PositionZ * (t2HeightmapResolution - 1));

		// GetInterpolatedHeight returns world metres relative to terrain2, so both values are
		// divided by size.y below to normalise them.
		t1EdgeJoinHeight = h1tdata.GetInterpolatedHeight(normalH1PositionX, normalH1PositionZ);
		t2EdgeJoinHeight = h1tdata.GetInterpolatedHeight(normalH2PositionX, normalH2PositionZ);

		// The y offset between the tiles, in terrain1's normalised units. Subtracting it puts
		// terrain2's heights on terrain1's scale, and it is added back before the write.
		heightmapN2EdgeOffset = t1t2WorldPosHeightOffset / t1HeightmapScale.y;

		t1EdgeJoinHeight /= l2TerrainSize.y;
		t2EdgeJoinHeight /= l2TerrainSize.y;
		t1EdgeJoinHeight = Mathf.Clamp01(t1EdgeJoinHeight - heightmapN2EdgeOffset);
		t2EdgeJoinHeight = Mathf.Clamp01(t2EdgeJoinHeight - heightmapN2EdgeOffset);

		// Blend the joining height between the two tile edges
		joinHeight = Mathf.Lerp(t1EdgeHeight, t2EdgeJoinHeight, StitchLandscapeWeight);

		// Create a percentage level to get the joining height progressively closer to the original height
		t1Division = (float)t1EdgeOffset / (float)edgeWidth;
		// An ease-out curve, (1-d)^2: it gives 1 at the edge (d = 0) and 0 at edgeWidth. For
		// example, d = 0.5 gives 0.25, so the blend fades quickly away from the join.
		t1Division = t1Division * (t1Division - 2) + 1;
		t2Division = t1Division;
		
		// Set the heights
		t1JoinHeight = Mathf.Lerp(t1Height, joinHeight, t1Division);
		// The sample on terrain2 that mirrors this one moves toward the same join height by the
		// same weight, so both sides taper evenly.
		t2JoinHeight = Mathf.Lerp(t1EdgeJoinHeight, joinHeight, t2Division);
		
		t1HeightMap[t1Z, t1X] = t1JoinHeight;
		// The written value is clamped to 0..1, the legal heightmap range, after the offset is
		// restored.
		t2HeightMap[h2TerrainHeightmapZ, h2TerrainHeightmapX] = Mathf.Clamp01(t2JoinHeight + heightmapN2EdgeOffset);
	}

	/// <summary>
	/// Gets the terrain data of a landscape using a world position that occurs on its terrain and the terrains heightmap
	/// coordinates.
	/// </summary>
	/// <returns>The terrain data.</returns>
	/// <param name="landscape">Landscape reference.</param>
	/// <param name="point">World position.</param>
	/// <param name="heightmapX">Heightmap position X.</param>
	/// <param name="heightmapY">Heightmap position Y.</param>
	/// <param name="showErrors">Display errors to the console.</param>
	public static TerrainData GetTerrainData(LBLandscape landscape, Vector3 point, int heightmapX, int heightmapY, bool showErrors = false) {
		GameObject landscapeGameObject;
		Terrain[] terrains;
		TerrainData mterrainData = null; 
		TerrainData tdata = null;
		Vector3 tpos;
		float terrainSize = 0;
		
		// Check if the called passed a landscape script to this function
		if (landscape != null) {
			Rect bounds;

			// Get the landscape game object
			landscapeGameObject = landscape.gameObject;
			
			// Check the game object is not null
			if (landscapeGameObject != null) {
				// Get all terrains attached to the landscape game object
				terrains = landscapeGameObject.GetComponentsInChildren<Terrain>();
				
				// Check terrains is not null
				if (terrains != null) {
					// Uses size.x for both axes, so tiles are taken to be square.
					for (int t=0; t<terrains.Length; t++) {
						// Get the terrain position, data and size
						tdata = terrains[t].terrainData;
						tpos = terrains[t].transform.position;
						terrainSize = tdata.size.x;
						heightmapResolution = tdata.heightmapResolution;

						bounds = Rect.MinMaxRect(tpos.x, tpos.z, tpos.x + terrainSize, tpos.z + terrainSize);
						
						// Edges are inclusive, so a point on a shared border matches the first
						// terrain in child order that also yields the requested sample indices.
						if (point.x >= bounds.xMin && point.x <= bounds.xMax && point.z >= bounds.yMin && point.z <= bounds.yMax) {
							// Calculate the normalised position (between 0 and 1)
							float normX = Mathf.InverseLerp(tpos.x, tpos.x + terrainSize, point.x);
							float normZ = Mathf.InverseLerp(tpos.z, tpos.z + terrainSize, point.z);
							
							// Calculate the heightmap x and z position from the normalised values
							int tx = Mathf.RoundToInt(normX * (heightmapResolution - 1));
							int ty = Mathf.RoundToInt(normZ * (heightmapResolution - 1));
							
							// Returns a terrain only when the point maps to exactly the requested
							// sample. Otherwise it returns null.
							if (tx == heightmapX && ty == heightmapY) {
								mterrainData = tdata;
								break;
							}
						}
					}
				} else if (showErrors) {
					Debug.LogError("LBLandscapeTerrain.GetTerrainData - no terrains attached to selected landscape");
				}
			} else if (showErrors) {
				Debug.LogError("LBLandscapeTerrain.GetTerrainData - landscape parent gameobject is null");
			}
		} else if (showErrors) {
			Debug.LogError("LBLandscapeTerrain.GetTerrainData - landscape script object is null");
		}
		
		return (mterrainData);
	}
	
	/// <summary>
	/// Gets the height.
	/// </summary>
	/// <returns>The height.</returns>
	/// <param name="landscape">Landscape.</param>
	/// <param name="point">Point.</param>
	/// <param name="normalise">If set to <c>true</c> normalise.</param>
	public static float GetHeight(LBLandscape landscape, Vector2 point, bool normalise = true) {
		
		float height = 0.0F;
		GameObject landscapeGameObject;
		Terrain[] terrains;
		TerrainData tdata;
		Vector3 tpos;
		float terrainSizeX = 0; 
		float terrainSizeY = 0;
		
		// Check if the called passed a landscape script to this function
		if (landscape != null) {
			Rect bounds;

			// Get the landscape game object
			landscapeGameObject = landscape.gameObject;
			
			// Check the game object is not null
			if (landscapeGameObject != null) {
				// Get all terrains attached to the landscape game object
				terrains = landscapeGameObject.GetComponentsInChildren<Terrain>();
				
				// Check terrains is not null
				if (terrains != null) {
					
					for (int t=0; t<terrains.Length; t++) {
						// Get the terrain position, data and size
						tdata = terrains[t].terrainData;
						tpos = terrains[t].transform.position;
						terrainSizeX = tdata.size.x;
						terrainSizeY = tdata.size.y;

						// Create a range of world positions that this terrain covers
						bounds = Rect.MinMaxRect(tpos.x, tpos.z, tpos.x + terrainSizeX + 0.005f, tpos.z + terrainSizeX + 0.005f);
						
						// Check if this terrain contains the world position and work out the height of that world position
						if (bounds.Contains(point)) {
							float normX = Mathf.InverseLerp(tpos.x, tpos.x + terrainSizeX, point.x);
							// point.y holds world z.
							float normZ = Mathf.InverseLerp(tpos.z, tpos.z + terrainSizeX, point.y);
							if (normalise) {
								// Divides by size.y to give 0..1. It returns 0 when no terrain
								// holds the point, which cannot be told apart from a real height
								// of 0.
								height = tdata.GetInterpolatedHeight(normX, normZ) / terrainSizeY;
							} else {
								height = tdata.GetInterpolatedHeight(normX, normZ);
							}
							break;
						}
					}
				} else {
					Debug.LogError("LBLandscapeTerrain.GetHeight - no terrains attached to selected landscape");
				}
			} else {
				Debug.LogError("LBLandscapeTerrain.GetHeight - landscape parent gameobject is null");
			}
		} else {
			Debug.LogError("LBLandscapeTerrain.GetHeight - landscape script object is null");
		}
		
		return (height);
	}

	/// <summary>
	/// Sets the height.
	/// </summary>
	/// <param name="landscape">Landscape.</param>
	/// <param name="point">Vector2D world position.</param>
	/// <param name="heightmapX">Heightmap x.</param>
	/// <param name="heightmapY">Heightmap y.</param>
	/// <param name="height">New height normalised 0 to 1</param>
	/// <param name="showErrors">Show errors in the console.</param>
	public static void SetHeight(LBLandscape landscape, Vector2 point, int heightmapX, int heightmapY, float height, bool showErrors = false) {
		GameObject landscapeGameObject;
		Terrain[] terrains;
		TerrainData tdata;
		Vector3 tpos;
		int terrainResolution = 0; 
		float terrainSize = 0;
		float tmpHeight = 0;
		float[,] h = new float[1, 1];
		h[0, 0] = height; 
		
		// Check if the called passed a landscape script to this function
		if (landscape != null && height >= 0f && height <= 1f) {
			if (landscape != null) {
				Rect bounds;
				
				// Get the landscape game object
				landscapeGameObject = landscape.gameObject;
				
				// Check the game object is not null
				if (landscapeGameObject != null) {
					// Get all terrains attached to the landscape game object
					terrains = landscapeGameObject.GetComponentsInChildren<Terrain>();
					
					// Check terrains is not null
					if (terrains != null) {
						
						for (int t=0; t<terrains.Length; t++) {
							// Get the terrain position, data and size
							tdata = terrains[t].terrainData;
							tpos = terrains[t].transform.position;
							terrainSize = tdata.size.x;
							terrainResolution = tdata.heightmapResolution;

							// Create a range of world positions that this terrain covers
							bounds = Rect.MinMaxRect(tpos.x, tpos.z, tpos.x + terrainSize, tpos.z + terrainSize);
							
							// Check if this terrain contains the world position and work out the height of that world position
							if (point.x >= bounds.xMin && point.x <= bounds.xMax && point.y >= bounds.yMin && point.y <= bounds.yMax) {
								float normX = Mathf.InverseLerp(tpos.x, tpos.x + terrainSize, point.x);
								float normZ = Mathf.InverseLerp(tpos.z, tpos.z + terrainSize, point.y);
								
								int tx = Mathf.RoundToInt(normX * (terrainResolution - 1));
								int ty = Mathf.RoundToInt(normZ * (terrainResolution - 1));
								
								if (tx == heightmapX && ty == heightmapY) {
									if (showErrors) {
										tmpHeight = tdata.GetInterpolatedHeight(normX, normZ);
										Debug.Log("SetHeight: " + terrains[t].name + " x,y:" + tx.ToString() + "," + ty.ToString() + " h:" + tmpHeight.ToString() + " new h:" + (height * 2000).ToString());
									}
									// Writes a single sample with a 1x1 array, and on every
									// terrain whose rounded index matches. Border samples can
									// therefore be set on both tiles.
									tdata.SetHeightsDelayLOD(tx, ty, h);
								}
							}
						}
					} else {
						if (showErrors) {
							Debug.LogError("LBLandscapeTerrain.SetHeight - no terrains attached to selected landscape");
						}
					}
				} else {
					if (showErrors) {
						Debug.LogError("LBLandscapeTerrain.SetHeight - landscape parent gameobject is null");
					}
				}
			} else {
				if (showErrors) {
					Debug.LogError("LBLandscapeTerrain.SetHeight - landscape script object is null");
				}
			}
		}
	}

	public static Vector2 GetTerrainHeightRange(TerrainData tData, bool isNormalised) {

		// The range starts as (+inf, -inf), so a null tData returns exactly that pair. Callers
		// should check for it.
		Vector2 range = new Vector2(float.PositiveInfinity, float.NegativeInfinity);

		if (tData != null) {
			// Writes class-level fields, heightmapResolution and height, so it is not safe to run
			// alongside other code that reads them.
			heightmapResolution = tData.heightmapResolution;
			float terrainScaleY = tData.size.y;
			height = 0.0f;
			float[,] tmpHeightmap = tData.GetHeights(0, 0, heightmapResolution, heightmapResolution);
			for (int z=0; z<heightmapResolution; z++) {
				for (int x=0; x<heightmapResolution; x++) {
					// The [x, z] indexing is transposed, but on a square heightmap every sample is
					// still visited, so the range is the same.
					height = tmpHeightmap[x, z];
					if (!isNormalised) {
						height *= terrainScaleY;
					}
					range.x = Mathf.Min(range.x, height);
					range.y = Mathf.Max(range.y, height);
				}
			}
			height = 0.0f;
		}
		return (range);
	}

}
