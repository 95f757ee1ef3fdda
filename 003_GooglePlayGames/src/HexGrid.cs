/*
 * Builds one mesh of pointy-top hexagons from the combat data's cell array: each non-null cell
 * gets seven vertices (six corners plus the center) and six triangles, and its color is stored in
 * vertex colors. The grid is then centered on the origin, and a thin trigger box collider is
 * added. Start must run before InitializeGrid, because mesh generation reads the combat data that
 * Start resolves. Afterwards, combat data events recolor cells in place through each cell's stored
 * VertexOffset, place newly added characters on their cells, and show a screen-space marker over
 * the selected move cell that follows the camera.
 */
using Assets.Scripts;
using UnityEngine;

public class HexGrid : MonoBehaviour
{
    /// <summary>
    /// Set at the end of InitializeGrid; while it is false, OnInvalidateCells logs an error but
    /// still runs.
    /// </summary>
    private bool initialized;

    private ICombatData _combatData;

    public GameObject cellToMoveSelection;

    /// <summary>
    /// Horizontal distance between neighbouring hex centers in one row.
    /// </summary>
    private static readonly float Sqrt3_HEX_SIZE = MathConsts.Sqrt3 * MathConsts.HEX_SIZE;
    /// <summary>
    /// Vertical distance between neighbouring rows.
    /// </summary>
    private static readonly float HEX_SIZE_1_5 = 1.5f * MathConsts.HEX_SIZE;

    /// <summary>
    /// One UV per vertex index, in the same order as _vertexDirections, so every cell maps the same
    /// texture region.
    /// </summary>
    private static readonly Vector2[] UVDirections =
    {
        new Vector2(0.5f, 1f),    //  0  Right
        new Vector2(1f, 0.75f),   //  1  UpRight
        new Vector2(1f, 0.25f),   //  2  DownRight
        new Vector2(0.5f, 0f),    //  3  Down
        new Vector2(0, 0.25f),   //  4  DownLeft
        new Vector2(0, 0.75f),   //  5  UpLeft
        new Vector2(0.5f, 0.5f)   //  6  Center
    };

    /// <summary>
    /// A fan of six triangles around center vertex 6; the indices are local to a cell, and
    /// GenerateMesh shifts them by the cell's vertex start.
    /// </summary>
    private static readonly int[] TRIANGLES =
    {
		//      0
		//    1/-\6  
		//    2\-/
		//      3
		//    4 5
		6, 1, 0,
        6, 2, 1,
        6, 3, 2,
        6, 4, 3,
        6, 5, 4,
        6, 0, 5
    };

    /// <summary>
    /// Seven local-space vertex offsets filled by InitializeGrid; the array length is the per-cell
    /// vertex stride used throughout.
    /// </summary>
    private Vector3[] _vertexDirections;

    /// <summary>
    /// Null while no move cell is selected; OnCameraPositionChanged does nothing then.
    /// </summary>
    private OffsetCoord _moveCoord;

    // Use this for initialization
    protected void Start()
    {
        var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        _combatData = userData.CombatData;
        _combatData.InvalidateCellsEvent += OnInvalidateCells;
        _combatData.CharacterAddedEvent += OnCharacterAdded;
        _combatData.CelltoMoveSelectedEvent += OnCelltoMoveSelected;

        var cameraControl = DependencyContainer.GetContainer().Resolve<CameraControl>();
        cameraControl.CameraPositionChangedEvent += OnCameraPositionChanged;

        GetComponent<MeshRenderer>().sortingLayerName = "HexGrid";
    }

    public void InitializeGrid()
    {
        _vertexDirections = new Vector3[7];

        for (int j = 0; j < 6; j++)
        {
            // 1.0471976 is pi/3 (60 degrees); the extra half step puts corners at -30, -90, -150
            // degrees and so on, so two corners lie on the z axis.
            var angle = -1.0471976f * (j + 0.5f);

            Vector3 vertexNormalDirection = new Vector3(
                    MathConsts.HEX_CENTER + MathConsts.HEX_SIZE * Mathf.Cos(angle),
                    0.0f,
                    MathConsts.HEX_CENTER + MathConsts.HEX_SIZE * Mathf.Sin(angle)
            );

            _vertexDirections[j] = vertexNormalDirection;
        }

        _vertexDirections[6] = new Vector3(
                        MathConsts.HEX_CENTER,
                        0.0f,
                        MathConsts.HEX_CENTER
                    );

        // Build reads _combatData, which is assigned only in Start.
        Build();

        // Added after the mesh is assigned, so Unity sizes the box to the mesh bounds.
        BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;

        var size = boxCollider.size;
        // Flattens the box to 0.01 in height while keeping its x/z extent.
        size.y = 0.01f;

        boxCollider.size = size;

        initialized = true;
    }

    private void Build()
    {
        Mesh mesh = new Mesh();

        OffsetCoord minX;
        OffsetCoord maxX;
        OffsetCoord minY;
        OffsetCoord maxY;

        GenerateMesh(mesh, out minX, out maxX, out minY, out maxY);
        mesh.RecalculateBounds();

        gameObject.GetComponent<MeshFilter>().sharedMesh = mesh;

        // Needs the extreme cells that GenerateMesh found while building.
        CenterGrid(minX, maxX, minY, maxY);
    }

    private void OnCameraPositionChanged()
    {
        if (_moveCoord != null)
        {
            // Converts the cell to world space, then to screen pixels, and lifts the marker 20
            // pixels above the cell.
            var transformPoint = HexUtils.offsetToPixelInWordSpace(transform, _moveCoord);
            var screenPoint = CombatLocationView.Instance.CombatCamera.WorldToScreenPoint(transformPoint);
            screenPoint.y += 20;
            cellToMoveSelection.transform.position = screenPoint;
        }
    }

    private void OnCelltoMoveSelected(OffsetCoord coord)
    {
        _moveCoord = coord;
        // Repositions the marker before it is shown; a null coord hides it.
        OnCameraPositionChanged();
        cellToMoveSelection.SetActive(coord!=null);
    }

    private void OnCharacterAdded(AbstractCharacter character)
    {
        if (character.Initialized)
        {
            character.position = HexUtils.offsetToPixelInWordSpace(transform, character.HexGridPosition);
            // Keeping the world position preserves the cell position computed just above.
            character.SetParent(transform, true);
        }
        else
        {
            Debug.LogError("Error creating character " + character.UserId);
        }
    }

    private void OnInvalidateCells(Cell[] cells)
    {
        // Seven vertices per cell; each cell's block starts at the VertexOffset set by
        // GenerateMesh.
        var v = _vertexDirections.Length;

        if (!initialized)
        {
            Debug.LogError("Grid not initialized");
        }

        var mesh = GetComponent<MeshFilter>().mesh;
        if (mesh != null)
        {
            var colors = mesh.colors;

            foreach (var cell in cells)
            {
                var vertexOffset = cell.VertexOffset;
                for (int i = 0; i < v; i++)
                {
                    colors[vertexOffset + i] = cell.CellColor;
                }
            }
            // The edited array has to be assigned back for the mesh to change.
            mesh.colors = colors;
        }
        else
        {
            Debug.LogError("Mesh of HexGrid is null");
        }
    }

    private void GenerateMesh(Mesh mesh, out OffsetCoord minX, out OffsetCoord maxX, out OffsetCoord minY, out OffsetCoord maxY)
    {
        int size = _combatData.MapSize;
        Cell[,] cells = _combatData.Cells;
        mesh.Clear();

        // Arrays are sized for the full size*size grid, but only non-null cells are written,
        // packed in loop order; any remaining slots stay zero.
        int cellCount = size*size;

        int vertexDirections = _vertexDirections.Length;
        int triangles = TRIANGLES.Length;

        var vertices = new Vector3[cellCount * vertexDirections];
        var uv = new Vector2[cellCount * vertexDirections];
        var normals = new Vector3[cellCount * vertexDirections];
        var colors = new Color[cellCount * vertexDirections];
        // heightMap receives the triangle indices, 18 per cell.
        var heightMap = new int[cellCount * triangles];

        int hCount = 0;

        // Sentinels: the min values start past any valid index and the max values at 0, so the
        // first real cell replaces them.
        minX = OffsetCoord.createByClientCoords(size, size);
        minY = OffsetCoord.createByClientCoords(size, size);
        maxX = OffsetCoord.createByClientCoords(0, 0);
        maxY = OffsetCoord.createByClientCoords(0, 0);

        for (int x = 0; x < size; x++)
		{
			for (int z = 0; z < size; z++)
			{
			    if (cells[x, z] != null)
			    {
			        Color color = cells[x, z].CellColor;
			        // Start of this cell's vertex block; for example, the third non-null cell
			        // (hCount 2) starts at 14.
			        cells[x, z].VertexOffset = hCount*_vertexDirections.Length;

			        for (int j = 0; j < vertexDirections; j++)
			        {
			            var vertexIndex = hCount*_vertexDirections.Length + j;

			            // Odd rows shift half a hex width to the right; for example, x=2 gives a
			            // factor of 2.5 on even rows and 3 on odd rows.
			            var r = z%2 != 0 ? 1f : 0.5f;
			            vertices[vertexIndex] = new Vector3(
			                _vertexDirections[j].x - MathConsts.Sqrt3/2*MathConsts.HEX_SIZE + Sqrt3_HEX_SIZE*(x + r)
			                , 0,
			                -(_vertexDirections[j].z + HEX_SIZE_1_5*(z + 1)) + 1.5f*MathConsts.HEX_SIZE);

			            uv[vertexIndex] = UVDirections[j];
			            normals[vertexIndex] = Vector3.up;
			            colors[vertexIndex] = color;
			        }

			        for (int i = 0; i < TRIANGLES.Length; i++)
			        {
			            // For example, hCount 2 turns local triangle 6,1,0 into 20,15,14.
			            heightMap[hCount*TRIANGLES.Length + i] = hCount*7 + TRIANGLES[i];
			        }

			        hCount++;

			        //не совсем по честному на несколько рядов в одном столбце
			        if (x < minX.clientX)
			        {
			            minX = OffsetCoord.createByClientCoords(x, z);
			        }
			        else
			        {
			            // In the leftmost column the lowest z wins; the other three extremes use
			            // the same tie-break with their own axis and direction.
			            if (x == minX.clientX && z < minX.clientY)
			            {
			                minX = OffsetCoord.createByClientCoords(x, z);
			            }
			        }
			        if (x > maxX.clientX)
			        {
			            maxX = OffsetCoord.createByClientCoords(x, z);
			        }
			        else
			        {
			            if (x == maxX.clientX && z > maxX.clientY)
			            {
			                maxX = OffsetCoord.createByClientCoords(x, z);
			            }
			        }

			        if (z < minY.clientY)
			        {
			            minY = OffsetCoord.createByClientCoords(x, z);
			        }
			        else
			        {
			            if (z == minY.clientY && x < minY.clientX)
			            {
			                minY = OffsetCoord.createByClientCoords(x, z);
			            }
			        }
			        if (z > maxY.clientY)
			        {
			            maxY = OffsetCoord.createByClientCoords(x, z);
			        }
			        else
			        {
			            if (z == maxY.clientY && x > maxY.clientX)
			            {
			                maxY = OffsetCoord.createByClientCoords(x, z);
			            }
			        }
			    }
			}
        }

        // Vertices are assigned before triangles, because Unity checks triangle indices against
        // the current vertex count.
        mesh.vertices = vertices;
        mesh.triangles = heightMap;
        mesh.normals = normals;
        mesh.colors = colors;
        mesh.uv = uv;
    }

    private void CenterGrid(OffsetCoord minX, OffsetCoord maxX, OffsetCoord minY, OffsetCoord maxY)
    {
        float leftmostPoint = HexUtils.offsetToPixelInLocalSpace(minX).x;
        // The widening depends on row parity, because odd rows are shifted half a hex width; the
        // right side uses the opposite amounts.
        if (minX.clientY % 2 == 0)
        {
            leftmostPoint -= MathConsts.Sqrt3*MathConsts.HEX_SIZE/2.0f;
        }
        else
        {
            leftmostPoint -= MathConsts.Sqrt3*MathConsts.HEX_SIZE;
        }
        float rightmostPoint = HexUtils.offsetToPixelInLocalSpace(maxX).x;
        if (maxX.clientY % 2 == 0)
        {
            rightmostPoint += MathConsts.Sqrt3*MathConsts.HEX_SIZE;
        }
        else
        {
            rightmostPoint += MathConsts.Sqrt3*MathConsts.HEX_SIZE/2.0f;
        }

        // One HEX_SIZE reaches the pointed top and bottom tips beyond the extreme centers.
        float topmostPoint = HexUtils.offsetToPixelInLocalSpace(minY).z + MathConsts.HEX_SIZE;
        float bottommostPoint = HexUtils.offsetToPixelInLocalSpace(maxY).z - MathConsts.HEX_SIZE;

        var width = Mathf.Abs(rightmostPoint - leftmostPoint);
        var height = Mathf.Abs(bottommostPoint - topmostPoint);

        // Moves the grid by the negated midpoint of the box, so the box is centered at x=0, z=0,
        // raised 0.05 in y.
        transform.position = new Vector3(
            -(leftmostPoint + width/2.0f),
            0.05f,
            -(topmostPoint - height/2.0f));
    }

    /// <summary>
    /// Removes the three combat data subscriptions that Start added.
    /// </summary>
    protected void OnDestroy()
    {
        if (_combatData != null)
        {
            _combatData.InvalidateCellsEvent -= OnInvalidateCells;
            _combatData.CharacterAddedEvent -= OnCharacterAdded;
            _combatData.CelltoMoveSelectedEvent -= OnCelltoMoveSelected;
        }
    }
}
