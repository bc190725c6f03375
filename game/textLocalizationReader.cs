/*
 * Loads the UI text for the saved language from an XML resource into the dialogues array, indexed
 * by each entry's Id. Awake fills the array and sets the static tr before any Start runs, so other
 * scripts such as ingameMenu can call fcGetTextPart during their own Start.
 */
using UnityEngine;
using System.Xml;

public class textLocalizationReader : MonoBehaviour 
{
	public int languageIndex;//0 = English, 1 = Cz, 2 = Chinese
	
	public TextAsset XMLFile;
	public string TextPath;
	
	public languages language;//enum reagujuci na prepinanie jazyka
	
	public int index;
	
	public string partText;//pouziva sa v scripte na ziskanie textu na danom mieste
	
	public static textLocalizationReader tr;
		
	[System.Serializable]
	public class dialogueClass
	{
		public int id;
		public string text;
		public float duration;
		
		public dialogueClass(int _id, string _text, float _duration)
		{
			id = _id;
			text = _text;
			duration = _duration;
		}
	}
	
	public dialogueClass[] dialogues;
	
	public enum languages
	{
		czech,
		english,
		chinese
	}
	
	void Awake () 
	{
		fcLoadLocalizationAsset();
	}
	
	public void fcLoadLocalizationAsset() 
	{	
		languageIndex = PlayerPrefs.GetInt("languageData",0);
		
		//nacitaj lokalizaciu
		if(languageIndex == 1){XMLFile = Resources.Load("Localizations/Czech/czech") as TextAsset; language = languages.czech;}
		if(languageIndex == 0){XMLFile = Resources.Load("Localizations/English/english") as TextAsset; language = languages.english;}
		if(languageIndex == 2){XMLFile = Resources.Load("Localizations/Chinese/chinese") as TextAsset; language = languages.chinese;}
		
		tr = this;
		
		if(XMLFile != null)
		{
			XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(XMLFile.text));
			// With no resolver, the reader does not fetch external DTDs or entities while parsing
			// the text asset.
			reader.XmlResolver = null;
			while(reader.Read())
			{
				if(reader.Name == "Dialogue")
				{
					// End tags also report the name "Dialogue" but have no attributes, so this
					// check skips them.
					if(reader.GetAttribute("Id") != null)
					{		
						index = int.Parse(reader.GetAttribute("Id"));
						
						//id
						dialogues[index].id = index;
						
						//text
						dialogues[index].text = reader.GetAttribute("Text");
						
						//duration
						dialogues[index].duration = float.Parse(reader.GetAttribute("Duration"), System.Globalization.CultureInfo.InvariantCulture);
					}	
				}
			}
		}
	}
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public string fcGetTextPart(int _index)
	{
		// An index outside the array throws. An Id that never appeared in the XML returns whatever
		// text the element already held.
		partText = dialogues[_index].text;
		
		return partText;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
