/*
 * Reads an object of type T from XML in XmlSerializer's form (elements named after T and its public
 * properties, as Advert and Advert.Banner are laid out): from a text already in memory, such as a
 * downloaded list, or from a file whose full path is given, such as one under
 * Application.persistentDataPath.
 */
using System.IO;
using System.Xml.Serialization;

public static class ResourceXmlLoader<T>
{
	public static T loadContainerFromContent(string content)
	{
		using (StringReader reader = new StringReader(content)) {
			return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}
	}

	public static T loadContainerFromPersistent(string path)
	{
		return loadContainerFromContent(File.ReadAllText(path));
	}
}
