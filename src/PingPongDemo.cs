/*
 * Copies the serialized _Value into the private value at start; Update does nothing.
 */
using UnityEngine;

public class PingPongDemo : MonoBehaviour
{
float value;
[SerializeField]
private float _Value;
[SerializeField]
private float _Length;
[SerializeField]
private float _MinValue = 2;
void Start()
{
   value = _Value;
    
}
    void Update()
    {

    }
}
