/*
 * Returns display text for a key by reading the public field of the same name from the class for
 * the selected language, through reflection.
 */
using UnityEngine;

public class LocalizationHelper: MonoBehaviour
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	public static string LocalizeString(string stringToLocalize)
	{
		switch(Settings.Instance.SelectedLanguage)
		{
		case(LANGUGE.ENGLISH):
			ENG eng = new ENG();
			// An unknown name makes GetField return null, so GetValue throws.
			return (string)typeof(ENG).GetField(stringToLocalize).GetValue(eng);
		case(LANGUGE.SPANISH):
			ESP esp = new ESP();
			return (string)typeof(ESP).GetField(stringToLocalize).GetValue(esp);
		case(LANGUGE.BASQUE):
			ESK esk = new ESK();
			return (string)typeof(ESK).GetField(stringToLocalize).GetValue(esk);
		default: 
			return string.Empty;
		}
	}
}
