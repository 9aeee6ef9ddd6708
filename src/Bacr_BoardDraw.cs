/*
 * Replaces a UI graphic's mesh with a grid of textured squares, one for each nonzero byte in
 * Board_list, so that a result history can be drawn as a board. Cells are read column by column:
 * column i, row j uses index i × heigh_num + j. The cell's value minus one picks a tile from
 * texture_num equal tiles laid side by side. Callers fill data, directly or through SetProp, and
 * then mark the graphic dirty so that ModifyMesh runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bacr_BoardDraw: BaseMeshEffect
{
	/// <summary>
	/// 繪製面板結構 用作起始長寬 寬高以及對應材質材質數
	/// </summary>
	[System.Serializable]
	public struct ImageMeshInfor
	{
		public byte[] Board_list;
		public int width_num;
		public int heigh_num;
		public float length;
		public byte texture_num;
	}
	/// <summary>
	/// 自訂繪製
	/// </summary>
    [SerializeField]
    public ImageMeshInfor data = new ImageMeshInfor();
    /// <summary>
    /// Index of one cell that ModifyMesh empties before drawing; an index outside Board_list, such
    /// as the default, empties nothing.
    /// </summary>
    public int Final_count = 999999;
	/// <summary>
	/// 繪製頂點
	/// </summary>
	private UIVertex[] mUIVertex = new UIVertex[6];
	
	/// <summary>
	/// 修改設定值
	/// </summary>
	/// <param name="m"></param>
    public void SetProp(ImageMeshInfor m)
    {
        // Only the cell array and the grid size are taken over; length and texture_num keep their
        // values, and the array reference is shared, not copied.
        data.Board_list = m.Board_list;
        data.width_num = m.width_num;
        data.heigh_num = m.heigh_num;
    }
	/// <summary>
	/// Mesh處理 創建材質方塊
	/// </summary>
	/// <param name="vh"></param>
	public override void ModifyMesh(VertexHelper vh)
	{
        if (data.Board_list != null && Final_count >= 0 && Final_count < data.Board_list.Length)
        {
            data.Board_list[Final_count] = 0;
        }

        if (data.Board_list == null || data.Board_list.Length == 0)
        {
            return;
        }
        int Count = -1;
		vh.Clear();

		List<UIVertex> mesh = new List<UIVertex>();

        // Board_list must hold at least width_num × heigh_num bytes, because Count visits every
        // cell of the grid.
        for (int i = 0; i < data.width_num; i++)
        {
            for (byte j = 0; j < data.heigh_num; j++)
            {
                Count++;
                for (byte f = 0; f < 2; f++)
                {
                    float texID = data.Board_list[Count];
                    if (texID == 0) //0表示這個位置沒有紙牌
                        continue;

                    texID--;
                    UIVertex v = new UIVertex();
                    v.color = Color.white;

                    v.position = new Vector3(i * data.length, -(j * data.length), 0);
                    // For example, with texture_num 4 a cell value of 3 gives texID 2, so u runs
                    // from 0.5 to 0.75; at column 1, row 2 with length 10 the square spans x 10 to
                    // 20 and y -20 to -30.
                    v.uv0 = new Vector2(texID * (1f / data.texture_num), 1);
                    mesh.Add(v);

                    // Pass 0 adds the top-right corner and pass 1 the bottom-left, so the two
                    // triangles share the diagonal and together cover the square.
                    if (f == 0)
                    {
                        v.position = new Vector3((i + 1) * data.length, -(j * data.length), 0);
                        v.uv0 = new Vector2((texID + 1) * (1f / data.texture_num), 1);
                    }
                    else
                    {
                        v.position = new Vector3(i * data.length, -((j + 1) * data.length), 0);
                        v.uv0 = new Vector2(texID * (1f / data.texture_num), 0);
                    }
                    mesh.Add(v);

                    v.position = new Vector3((i + 1) * data.length, -((j + 1) * data.length), 0);
                    v.uv0 = new Vector2((texID + 1) * (1f / data.texture_num), 0);
                    mesh.Add(v);

                    vh.AddTriangle(mesh.Count - 2, mesh.Count - 1, mesh.Count);
                }
            }
        }

        vh.AddUIVertexTriangleStream(mesh);

	}
	
	/// <summary>
	/// 取得這列最後一個有紙牌的位置
	/// </summary>
	/// <param name="_arry"></param>
	/// <returns></returns>
	private byte GetIndex(byte[] _arry)
	{
		for (int i = _arry.Length - 1; i > 0; i--)
		{
			if (_arry[i] != 0)
			{
				return (byte)i;
			}
		}
		return (byte)_arry.Length;
	}
}
