using System.Xml;
using UnityEngine;

public static class XmlExtend
{
	/// <summary>
	/// 加载xml 返回该路径下所有节点 节点属性通过再用xmlnode使用getattribute获得
	/// 调用 XmlNodeList nodelist = xml.GetXmlNodeList("cony",XmlPathType.Content); 例如节点为 转换
	/// 遍历nodelist
	/// {
	/// XMLElement element = node as XMLElement;
	/// string name = element.GetAttribute("name");
	/// string part = element.GetAttribute<string>("part");
	/// }
	/// </summary>
	/// <param name="xml"></param>
	/// <param name="path">加载的路径</param>
	/// <param name="rootname">根节点</param>
	/// <returns></returns>
	public static XmlNodeList GetXmlNodeList(this XmlDocument xml, string path, string rootname, XmlPathType type)
    {
		// With no resolver, external DTDs and entities are not fetched while loading.
		xml.XmlResolver = null;
		// Content parses path itself as XML text. Local reads persistentDataPath/path.xml.
		// Resources loads the TextAsset at Resources/Xml/path. Any other value leaves the document
		// unchanged.
		switch (type)
		{
			case XmlPathType.Content:
				xml.LoadXml(path);
				break;
			case XmlPathType.Local:
				xml.Load(Application.persistentDataPath + "/" + path + ".xml");
				break;
			case XmlPathType.Resources:
				path = (Resources.Load("Xml/" + path) as TextAsset).text;
				xml.LoadXml(path);
				break;
			default:
				break;
		}

		// rootname is an XPath expression. This returns every child of the first match, including
		// comments and text nodes, so callers cast each one to XmlElement.
		return xml.SelectSingleNode(rootname).ChildNodes;
	}

	/// <summary>
	/// 获取节点中属性的值
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="xe"></param>
	/// <param name="attribute_name">属性名</param>
	/// <returns></returns>
	public static T GetAttribute<T>(this XmlElement xe, string attribute_name)
    {
        return xe.GetAttribute(attribute_name).ToT<T>();
    }

	/// <summary>
	/// xml 存储到本地
	/// xml.Save(Application.persistentDataPath+ "/" + path + ".xml");
	/// </summary>
	/// <param name="xml"></param>
	/// <param name="name">保存的名字</param>
	/// <returns></returns>
	public static XmlDocument SaveToLocal(this XmlDocument xml, string name)
    {
        // Overwrites any file with the same name under persistentDataPath.
        xml.Save(Application.persistentDataPath + "/" + name + ".xml");
        return xml;
    }

	/// <summary>
	/// 调用 xe = CreateXmlElement(xml,name);
	/// </summary>
	/// <param name="xe"></param>
	/// <param name="xml"></param>
	/// <param name="name">节点名称</param>
	/// <returns></returns>
	public static XmlElement CreateXmlElement(this XmlElement xe, XmlDocument xml, string name)
    {
        // The incoming xe is not used. The new element is not attached to anything until AddTo is
        // called.
        xe = xml.CreateElement(name);
        return xe;
    }

	/// <summary>
	/// 设置节点属性和值
	/// </summary>
	/// <param name="xe"></param>
	/// <param name="name">属性名</param>
	/// <param name="value">属性值</param>
	/// <returns></returns>
	public static XmlElement SetAttribute(this XmlElement xe, string name, object value)
    {
        // Stores value.ToString(), so value must not be null.
        xe.SetAttribute(name, value.ToString());
        return xe;
    }

	/// <summary>
	/// 新建节点加到root中  root.AppendChild(xe);
	/// </summary>
	/// <param name="xe"></param>
	/// <param name="node"></param>
	/// <returns></returns>
	public static XmlElement AddTo(this XmlElement xe, XmlNode node)
    {
        node.AppendChild(xe);
        return xe;
    }
}
