/*
 * Plain data holder for terrain detail, tree distance and level-of-detail values, plus an
 * initialized flag, with no behavior.
 */
using UnityEngine;

public class SceneSettings
{
    public bool sceneInitialized;

    public float detailObjectDistance;

    public float detailObjectDensity;

    public float treeDistance;

    public float nearTerrainPixelError;

    public float terrainTreesBillboardStart;

    public int maxMeshTrees;

    public int heightmapMaximumLOD;
}
