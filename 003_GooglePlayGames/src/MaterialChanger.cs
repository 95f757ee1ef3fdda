/*
 * Temporarily paints a character's skinned mesh with one material. ReplaceMaterials finds the
 * renderer under the parent, preferring MeshRendererHolder.MainRenderer, saves its material array
 * and fills every slot with material. Rollback restores the saved array.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour
{
    public Material material;
    
    private SkinnedMeshRenderer smr;

    private Material[] savedMaterials;

    public void ReplaceMaterials()
    {
        MeshRendererHolder mrh = transform.parent.GetComponentInChildren<MeshRendererHolder>();

        smr = mrh != null ? mrh.MainRenderer : transform.parent.GetComponentInChildren<SkinnedMeshRenderer>();

        if(smr != null)
        {
            savedMaterials = smr.materials;
            
            // Same slot count as before, so every submesh still has a material.
            Material[] newMat = new Material[savedMaterials.Length];
            
            for(int i = 0; i < savedMaterials.Length; i++)
            {
                newMat[i] = material;
            }

            smr.materials = newMat;
        }
    }

    public void Rollback()
    {
        if(smr != null)
        {
            smr.materials = savedMaterials;
        }
    }
}
