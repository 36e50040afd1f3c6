/*
 * Parses a simple XML text into typed objects. The first tag name is taken as the record tag, and
 * each record's self-closing children are passed to SetValue as name and value strings, then the
 * object is added to the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public abstract class ObjectDefinition
{
	public abstract void SetValue(string name, string value);

	public static void LoadXmlIntoList<T>(string xml, List<T> objectsList) where T : ObjectDefinition,  new()
	{
		string objectsName = xml.Substring(xml.IndexOf('<') + 1, xml.IndexOf('>') - xml.IndexOf('<') - 1);

		while (xml.Length > 0)
		{
			int start = xml.IndexOf("<" + objectsName + ">");
			int end = xml.IndexOf("</" + objectsName + ">");

			if ((start == -1) || (end == -1))
			{
				break;
			}

			T newObject = new T();

			xml = xml.Substring(start + objectsName.Length + 2);

			int nextTag = 0;
			while (nextTag < end)
			{
				// Each child reads like <name="value"/>: the name runs from < to =, and the value
				// runs from the first quote to the quote before />.
				string columnName = xml.Substring(xml.IndexOf("<") + 1, xml.IndexOf("=") - xml.IndexOf("<") - 1);
				xml = xml.Substring(xml.IndexOf("\"") + 1);

				string columnValue = xml.Substring(0, xml.IndexOf("\"/"));

				newObject.SetValue(columnName, columnValue);

				xml = xml.Substring(xml.IndexOf("\"/") + 2);

				nextTag = xml.IndexOf("<");
				end = xml.IndexOf("</" + objectsName + ">");
			}

			xml = xml.Substring(end + objectsName.Length + 3);

			objectsList.Add(newObject);
		}
	}
}
