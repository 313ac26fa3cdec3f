/*
 * An empty MonoBehaviour; every built scene carries one that does nothing.
 */
using UnityEngine;

public class NewUIManager : MonoBehaviour {
}
