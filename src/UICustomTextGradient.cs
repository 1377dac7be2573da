/*
 * Recolours the vertices of a Unity UI Text as a vertical gradient. The UI system calls ModifyMesh
 * whenever the mesh is rebuilt. It measures the top and bottom y over all vertices and passes each
 * vertex's normalised height to CenterColor. CenterColor blends bottomColor, a fixed half-way
 * colour and topColor around the adjustable center split.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(Text))]
public class UICustomTextGradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;
    [Range(0, 1)]
    public float center = 0.5f;


    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        int count = vh.currentVertCount;
        if (count == 0)
        {
            return;
        }

        List<UIVertex> vertexList = new List<UIVertex>();

        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexList.Add(vertex);
        }

        // Both extremes are seeded with the first vertex, so each later vertex only needs to test
        // one bound.
        float topY = vertexList[0].position.y;
        float bottomY = vertexList[0].position.y;
        for (int i = 1; i < count; i++)
        {
            float y = vertexList[i].position.y;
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

        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = vertexList[i];
            // Height runs from 0 at the bottom to 1 at the top. With bottom -10 and top 30, a
            // vertex at y 10 gets 0.5.
            Color32 color32 = CenterColor(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
            vertex.color = color32;
            vh.SetUIVertex(vertex, i);

        }
    }


    Color32 CenterColor(Color32 bc, Color32 tc, float time)
    {
        if (center == 0)
        {
            return bc;
        }
        if (center == 1)
        {
            return tc;
        }
        // The middle colour is always the 50/50 blend of the two ends; center only moves the
        // height at which it is reached. With center 0.25, a vertex at 0.125 gets the colour
        // half-way from bottom to that blend.
        Color32 centerColor = Color32.Lerp(bottomColor, topColor, 0.5f);
        Color32 ret_color = tc;
        if (time < center)
        {
            ret_color = Color32.Lerp(bottomColor, centerColor, time / center);
        }
        else
        {
            ret_color = Color32.Lerp(centerColor, topColor, (time - center) / (1.0f - center));
        }
        return ret_color;
    }
}
