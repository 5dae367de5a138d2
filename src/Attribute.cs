using UnityEngine;

/// <summary>
///  使用该关键词后，能让在inspector中编辑的参数进行对应的实时显示，繁殖被编辑
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class InspectorShow :PropertyAttribute
{
    public string label;
    /// <summary>
    /// Text shown for the field instead of its name.
    /// </summary>
    public InspectorShow(string label)
    {
        this.label = label;
    }
}

public class TitleAttribute : PropertyAttribute
{
    /// <summary>
    /// 标题字段
    /// </summary>
    public string title;
    /// <summary>
    /// 自定义字段的颜色，格式为"#FFFFFF"
    /// </summary>
    public string htmlColor;
    public TitleAttribute(string title, string htmlColor = "#FFFFFF")
    {
        this.title = title;
        this.htmlColor = htmlColor;
    }
}

/// <summary>
///  Instead of showing an integer in the inspector as a number, show it
///  with a name and an optional order.
///  </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class EnumNameAttribute : PropertyAttribute
{
    public string name;
    /// <summary>
    /// Empty by default so the one-argument constructor never leaves order null.
    /// </summary>
    public int[] order = new int[0];
    public EnumNameAttribute(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The params array is stored as passed; with no extra arguments it is empty.
    /// </summary>
    public EnumNameAttribute(string label, params int[] order)
    {
        this.name = label;
        this.order = order;
    }
}
