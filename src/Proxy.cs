using UnityEngine;

// Marks a proxy object inside a design space
public class Proxy : MonoBehaviour
{
}
