using UnityEngine;

/// <summary>
/// Holds the saved data for a prop placed in a level.
/// </summary>
public class TerrainElement : MonoBehaviour
{
    public TerrainElementData data;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmos()
    {
        
    }
}
