// Stand-in for the Separator inspector decoration of an editor asset: it draws nothing here.
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public SeparatorAttribute(string title) { }
}
