/*
 * Inspector tool: when copy is ticked, it clones mr1's material, tints the clone black and assigns
 * it to mr2, leaving mr1's material unchanged.
 */
using UnityEngine;

public class UtilOfMesh : MonoBehaviour
{

    public MeshRenderer mr1;
    public MeshRenderer mr2;

    public bool copy;
    public Material mate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (copy)
        {
            copy = false;
            copyLogic();
        }
    }

    public void copyLogic()
    {
        mate = CopyMeshMaterial(mr1);
        mate.color = Color.black;
        mr2.material = mate;
    }

    public static Material CopyMeshMaterial(MeshRenderer mr)
    {
        // Reading .material gives mr its own material instance, which is then cloned again.
        var t = Instantiate(mr.material);
        return t;
    }
}
