// Stand-in for the SetProperty plug-in (not here): its attribute names the property that the
// inspector sets when the field it marks is edited. The inspector is the editor's, so nothing
// here reads it.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class SetPropertyAttribute : Attribute
{
    public SetPropertyAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
