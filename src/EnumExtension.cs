/*
 * Reads the DescriptionAttribute text of an enum value by reflecting on the field that has the
 * value's name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

public static class EnumExtension
{
    /// <summary>
    /// 获取枚举类型的Description
    /// </summary>
    /// <param name="em">枚举类型</param>
    /// <returns>返回Description</returns>
    public static string GetDescription(this Enum em)
    {
        Type type = em.GetType();//获取类型
        // Lookup is by ToString(), so a combined flags value or a number with no named member
        // finds no field and yields an empty string, as does a field without the attribute.
        FieldInfo fd = type.GetField(em.ToString());//根据名称查找无初始值的公共字段
        if (fd == null) return string.Empty;
        object[] attrs = fd.GetCustomAttributes(typeof(DescriptionAttribute), false);//获取自定义属性描述属性
        string name = string.Empty;
        foreach (DescriptionAttribute attr in attrs)
        {
            name = attr.Description;
        }
        return name;//返回枚举类型的描述
    }
}
