// Stand-in for Unity's UI (UnityEngine.UI) and its event-system base (UnityEngine.EventSystems): the controls'
// values as the game sets and reads them, and a graphic's mesh, drawn each frame as one quad and passed to its
// mesh effects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public List<UIVertex> vertices = new List<UIVertex>();

		/// <summary>
		/// Draws it as Unity does at the end of a frame: one quad in its colour over a rect of Unity's default
		/// size, 100 by 100 about its pivot, passed through the mesh effects on its object.
		/// </summary>
		internal void draw()
		{
			vertices = new[] { new Vector3(-50, -50, 0), new Vector3(-50, 50, 0), new Vector3(50, 50, 0), new Vector3(50, -50, 0) }
				.Select(p => new UIVertex { position = p, color = color }).ToList();
			foreach (BaseMeshEffect effect in gameObject.components.OfType<BaseMeshEffect>())
			{
				effect.ModifyMesh(new VertexHelper(vertices));
			}
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class Button : EventSystems.UIBehaviour
	{
		public bool interactable = true;
	}

	public class Slider : EventSystems.UIBehaviour
	{
		float current;
		public float minValue, maxValue = 1;

		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	/// <summary>
	/// A graphic's mesh: its vertices, four a quad.
	/// </summary>
	public class VertexHelper
	{
		readonly List<UIVertex> vertices;

		public VertexHelper(List<UIVertex> vertices)
		{
			this.vertices = vertices;
		}

		public int currentVertCount { get { return vertices.Count; } }

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			for (int q = 0; q + 3 < vertices.Count; q += 4)
			{
				foreach (int i in new[] { 0, 1, 2, 2, 3, 0 })
				{
					stream.Add(vertices[q + i]);
				}
			}
		}

		public void PopulateUIVertex(ref UIVertex vertex, int i)
		{
			vertex = vertices[i];
		}

		public void SetUIVertex(UIVertex vertex, int i)
		{
			vertices[i] = vertex;
		}
	}

	public abstract class BaseMeshEffect : EventSystems.UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
