/*
 * The player's settings: menu language, music and sound effects. Instance reads them from
 * SettingsData.xml under Application.persistentDataPath, or starts with music and effects on and
 * Spanish when no file is there yet; save() writes them back, so they hold on the next run.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class Settings
{
	private static Settings instance;
	private static string loadedFrom;

	public LANGUGE SelectedLanguage { get; set; }
	public bool MusicIsOn { get; set; }
	public bool SoundEffectsAreOn { get; set; }

	public Settings()
	{
		SelectedLanguage = LANGUGE.SPANISH;
		MusicIsOn = true;
		SoundEffectsAreOn = true;
	}

	public static Settings Instance {
		get {
			// A new data folder means a new installation, whose settings are read afresh.
			if (instance == null || loadedFrom != DataPath) {
				loadedFrom = DataPath;
				if (File.Exists(loadedFrom)) {
					instance = ResourceXmlLoader<Settings>.loadContainerFromPersistent(loadedFrom);
				} else {
					instance = new Settings();
				}
			}
			return instance;
		}
	}

	private static string DataPath {
		get { return Path.Combine(Application.persistentDataPath, GlobalConstants.SETTINGS_DATA_PATH); }
	}

	public void save()
	{
		using (StreamWriter writer = new StreamWriter(DataPath)) {
			new XmlSerializer(typeof(Settings)).Serialize(writer, this);
		}
	}
}
