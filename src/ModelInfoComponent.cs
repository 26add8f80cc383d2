/*
 * Holds a model's body renderer and weapon objects, and lets callers replace the body's material.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelInfoComponent : MonoBehaviour {

    public Renderer modelBody;
    public List<GameObject> weapons;
    public void ChangeModelMat(Material mat)
    {
        modelBody.material = mat;
    }


}
