/*
 * Fills the loading screen's two SpriteText children with a localized caption and a random tip,
 * switches on the title logo, then starts loading the scene named in Globals.gNextLeveltoLoad in
 * the background. The caption comes from the second line of loading_text, a comma-separated row
 * indexed by the numeric language value.
 */
using System;
using UnityEngine;

public class Loading : MonoBehaviour
{	
	public TextAsset loading_text;
	
	public void Start()
	{
		Globals.DEBUG_LOG(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>::Showing Loading        ");
		string[] loadingText = loading_text.text.Split('\n');
		string[] content = null;
		
		if(loadingText.Length > 1 && loadingText[1]!=string.Empty)
		 content = loadingText[1].Split(',');
		
		 if(content != null)
		 {
			SpriteText[] obj = GetComponentsInChildren<SpriteText>();
			int lang =  PlayerPrefs.GetInt("Language");
			Globals.DEBUG_LOG ("lang in the loading screen ********************" + lang);
			
			if(lang == (int)Languages.Unknown || lang == (int)Languages.Japnese)
			{
				PlayerPrefs.SetInt("Language",(int)Languages.English);
				lang = PlayerPrefs.GetInt("Language");	
			}
			Globals.LoadTextResource((Languages)lang);
			// Integer Range excludes the upper bound, so only keys loading_tip_1 to loading_tip_14
			// are picked.
			int randomIndex = UnityEngine.Random.Range(1, 15);
			if(lang != (int)Languages.Unknown && obj != null)
			{	
				// The two SpriteTexts may come in either order. The one named loading_text gets
				// the caption, and the other gets the tip, or is cleared when the tip key is
				// missing or empty.
				if(obj[0].name == "loading_text")
				{
					obj[0].Text =content[lang];
					string tip_txt;
					Globals.gtxtRresources.TryGetValue("tip_txt", out tip_txt);
					string loading_tip;
					Globals.gtxtRresources.TryGetValue("loading_tip_"+randomIndex, out loading_tip);
					if(loading_tip != null && !loading_tip.Equals(string.Empty))
					{
						obj[1].Text = tip_txt + " : " + loading_tip;
					}
					else
					{
						obj[1].Text = string.Empty;
					}
				}
				else
				{
					obj[1].Text = content [lang];
					string tip_txt;
					Globals.gtxtRresources.TryGetValue("tip_txt", out tip_txt);
					string loading_tip;
					Globals.gtxtRresources.TryGetValue("loading_tip_"+randomIndex, out loading_tip);
					if(loading_tip != null && !loading_tip.Equals(string.Empty))
					{
						obj[0].Text = tip_txt + " : " + loading_tip;
					}
					else
					{
						obj[0].Text = string.Empty;
					}
				}
			}
			
			GameObject logo = Utility.FindTransform(gameObject.transform, "loading_title", false).gameObject;
			logo.SetActiveRecursively(true);
			ChangeLogo((Languages)lang,"loading_title");
					
		 }
 		Globals.DEBUG_LOG(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>::"+ Globals.gNextLeveltoLoad);

   		Application.LoadLevelAsync(Globals.gNextLeveltoLoad);
		
		Globals.DEBUG_LOG(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
	}
	
	private void ChangeLogo(Languages lang,string logoname)
	{
		GameObject obj = Utility.FindTransform(transform, logoname, false).gameObject;

		Globals.DEBUG_LOG("logo::" + obj.name);
		// Deactivating the parent hides every logo variant; the _en child is then switched back
		// on, so the English logo is shown for every language.
		obj.SetActiveRecursively(false);
		obj = Utility.FindTransform(obj.transform, logoname+"_en", false).gameObject;
		obj.SetActiveRecursively(true);
	}
	
}
