/*
 * Recolours a UI graphic's mesh with a vertical gradient. It finds the lowest and highest vertex
 * heights, then blends each vertex from bottomColor to topColor by where its height falls between
 * the two.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public Color32 topColor = Color.white;
	public Color32 bottomColor = Color.black;

	public override void ModifyMesh(VertexHelper helper)
	{
		if (!IsActive() || helper.currentVertCount == 0)
		{
			return;
		}

		var vertices = new List<UIVertex>();
		helper.GetUIVertexStream(vertices);

		float bottomY = vertices[0].position.y;
		float topY = vertices[0].position.y;

		for (int i = 1; i < vertices.Count; i++)
		{
			float y = vertices[i].position.y;
			if (y > topY)
			{
				topY = y;
			}
			else if (y < bottomY)
			{
				bottomY = y;
			}
		}

		float uiElementHeight = topY - bottomY;

		UIVertex vertex = new UIVertex();
		for (int i = 0; i < helper.currentVertCount; i++)
		{
			helper.PopulateUIVertex(ref vertex, i);
			// With bottomY 0 and topY 100, a vertex at y 25 gets t = 0.25, a quarter of the way
			// from bottomColor to topColor.
			vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
			helper.SetUIVertex(vertex, i);
		}
	}
}
