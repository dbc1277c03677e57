/*
 * A UI mesh effect that applies a vertical top-to-bottom color gradient: ModifyMesh reads the
 * vertex stream, ModifyVertices recolors it, and the stream is written back as triangles.
 * Six-vertex meshes get flat corner colors, while larger ones are tinted by height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Bellalin {
	[AddComponentMenu("UI/Bellalin UI/Gradient")]
	public class GradientEffect : BaseMeshEffect
	{
		public Color top = Color.white;
		public Color bottom = Color.white;
		
		public override void ModifyMesh(VertexHelper vh) {
			if (!this.IsActive()) {
				return;
			}
		
			List<UIVertex> vertexList = new List<UIVertex>();
			vh.GetUIVertexStream(vertexList);
			
			ModifyVertices(vertexList);
			
			vh.Clear();
			vh.AddUIVertexTriangleStream(vertexList);
		}
		
		public void ModifyVertices(List<UIVertex> vertexList) {
			if (!this.IsActive() || vertexList.Count < 4) {
				return;
			}
			
			// Here indices 1 to 3 get top and 0, 4 and 5 get bottom, and these colors replace the
			// vertex color rather than multiply it.
			if (vertexList.Count == 6) { // each sprite has 6 vertices
				SetVertexColor(vertexList, 0, bottom);
				SetVertexColor(vertexList, 1, top);
				SetVertexColor(vertexList, 2, top);
				SetVertexColor(vertexList, 3, top);
				SetVertexColor(vertexList, 4, bottom);
				SetVertexColor(vertexList, 5, bottom);
			}
			else {
				// The first vertex is taken as top and the last as bottom; with topY 50 and
				// bottomY -50, a vertex at y 0 gets factor 0.5, the midway color, multiplied into
				// its own.
				float bottomY = vertexList[vertexList.Count - 1].position.y;
				float topY = vertexList[0].position.y;
				
				float uiElementHeight = topY - bottomY;
			
				for (int i = 0; i < vertexList.Count; i++) {
					UIVertex vertex = vertexList[i];
			
					vertex.color = vertex.color * Color.Lerp(bottom, top, (vertex.position.y - bottomY)/ uiElementHeight);
					vertexList[i] = vertex;
				}
			}
		}
		
		private void SetVertexColor(List<UIVertex> vertexList, int index, Color color) {
			UIVertex vertex = vertexList[index];
			vertex.color = color;
			vertexList[index] = vertex;
		}
	}
}
