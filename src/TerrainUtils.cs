/// <summary>
/// Enum to describe the different Terrain Splatmap Index
/// </summary>
public enum ETerrainUtilsToSet { INDEX_0 = 0, INDEX_1 = 1, INDEX_2 = 3, INDEX_3 = 4 };

/// <summary>
/// Enum to describe the Operation mode of a trees file, grasses, trees or both
/// </summary>
public enum ETreeOperationMode { TREES_ONLY = 0, GRASS_ONLY = 1, BOTH = 2 };

/// <summary>
/// Enum to describe the Terrain Splatmap Resolution
/// </summary>
public enum ETerrainSplatmapResolution { RESOLUTION_512 = 0, RESOLUTION_1024 = 1, RESOLUTION_2048 = 2 };
