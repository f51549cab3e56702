using System.Collections;
using UnityEngine;

// Combine all children meshes into one mesh.
// Can be anything from all children of a game object that also have a mesh.
// There are more efficient ways to combine meshes, but this script shows how you can do it in runtime.
[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
  // Determines if the script should create triangle strips or not when combining.
  public bool generateTriangleStrips = true;

  /// <summary>
  /// Runs once. It queues the meshes of every enabled child renderer by shared material, hides
  /// those renderers, then builds one combined mesh per material. GetComponentsInChildren also
  /// returns this object's own filter.
  /// </summary>
  private void Start() {
    // Dictionary to store instances based on material.
    Hashtable combiners = new Hashtable();
    // Get and store mesh and material information.

    // Gets the filters of all the children under this object.
    Component[] filters = GetComponentsInChildren (typeof(MeshFilter));
    for (int filterIndex = 0; filterIndex < filters.Length; filterIndex++) {
      MeshFilter filter = (MeshFilter)filters [filterIndex];

      // Get the renderer component.
      Renderer curRenderer = filters [filterIndex].renderer;
      MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
      instance.mesh = filter.sharedMesh;


      if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
        // Pass the filter's transform to the mesh instance.
        instance.transform = transform.worldToLocalMatrix * filter.transform.localToWorldMatrix;

        Material[] materials = curRenderer.sharedMaterials;
        for (int materialIndex = 0; materialIndex < materials.Length; materialIndex++) {
          // When a renderer has more materials than submeshes, the extra materials reuse the last
          // submesh. For example, 3 materials on 2 submeshes give indices 0, 1, 1.
          instance.subMeshIndex = System.Math.Min (materialIndex, instance.mesh.subMeshCount - 1);

          // Get the current element at its index based on the materialIndex or create a new one in case it was not found.
          ArrayList objects = (ArrayList)combiners [materials [materialIndex]];
          // The Hashtable indexer gives null for an unknown key, so null marks the first use of
          // this material.
          if (objects != null) {
            objects.Add (instance);
          } else {
            objects = new ArrayList ();
            objects.Add (instance);
            combiners.Add (materials [materialIndex], objects);
          }
        }

        // The original is hidden so it is not drawn twice. A second run skips it because of the
        // enabled check above.
        curRenderer.enabled = false;
      }
    }
    var keyEnum = combiners.GetEnumerator ();

    while (keyEnum.MoveNext ()) {
      System.Collections.DictionaryEntry currElement = (System.Collections.DictionaryEntry)keyEnum.Current;

      {
        ArrayList gos = (ArrayList)currElement.Value;
        MeshCombineUtility.MeshInstance[] combines = (MeshCombineUtility.MeshInstance[])gos.ToArray (typeof(MeshCombineUtility.MeshInstance));


        // Add filters to a game object if there is only 1 material.
        // If we have multiple materials, then create children for each meshrenderer.
        if (combiners.Count == 1) {
          // With exactly one material the result goes on this object itself. Otherwise each
          // material gets its own child.
          if (GetComponent (typeof(MeshFilter)) == null)
            gameObject.AddComponent (typeof(MeshFilter));

          if (!GetComponent ("MeshRenderer"))
            gameObject.AddComponent ("MeshRenderer");


          MeshFilter filter = (MeshFilter)GetComponent (typeof(MeshFilter));
          filter.mesh = MeshCombineUtility.Combine (combines, generateTriangleStrips);
          renderer.material = (Material)currElement.Key;
          // This object's renderer may have been disabled above if it was one of the filters.
          renderer.enabled = true;
        } else {
          GameObject go = new GameObject ("Combined mesh");
          go.transform.parent = transform;
          // An identity local transform is needed because the instance matrices are already
          // relative to this object.
          go.transform.localScale = Vector3.one;
          go.transform.localRotation = Quaternion.identity;
          go.transform.localPosition = Vector3.zero;
          go.AddComponent (typeof(MeshFilter));
          go.AddComponent ("MeshRenderer");
          go.renderer.material = (Material)currElement.Key;
          MeshFilter filter = (MeshFilter)go.GetComponent (typeof(MeshFilter));
          filter.mesh = MeshCombineUtility.Combine (combines, generateTriangleStrips);
        }
      }
    }
  }
}
