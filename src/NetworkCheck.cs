/*
 * Connection checks for the watch-video button. InternetCheck relies only on
 * Application.internetReachability. The button handler plays a rewarded video ad when a network is
 * reachable, and otherwise shows a no-connection notice with play and back hidden, which the OK
 * handler restores.
 */
using UnityEngine;
using System.IO;
using System.Net;

public class NetworkCheck : MonoBehaviour {

	public GameObject InstNoConnection,PlayButton,BackButton,InstNotEnoughCash,UpperWatchVideoButton;

	/// <summary>
	/// Returns the first 80 characters of a response whose status is from 200 to 298. Any other
	/// status or any exception gives an empty string. If fewer characters are read, the unused '\0'
	/// slots are still appended, so a successful result is always 80 characters long.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try 
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach (char ch in cs)
						{
							html += ch;
						}
					}
				}
			}
		} 
		catch {return string.Empty;}
		return html;
	}

	public bool InternetCheck(){
		bool internet = false;
				
		// Reachability only says that a carrier or local network is available; no request is
		// actually made.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			internet = true;
		}
		return internet;
	}


	public void InternetCheckButton(){		
		if (InternetCheck ()) {
			Debug.Log("Connected!");
			AdNetwork.ShowUnityRewardedVideoAdd();		
		} else {
			InstNoConnection.SetActive(true);
			PlayButton.SetActive (false);
			BackButton.SetActive(false);
			// Not every scene assigns this notice, so it is checked for null first.
			if(InstNotEnoughCash != null){
				InstNotEnoughCash.SetActive(false);
			}			
		}	
	}


	public void NoConnectionInstOKPressed(){
		UpperWatchVideoButton.SetActive (true);
		PlayButton.SetActive (true);
		BackButton.SetActive(true);
		InstNoConnection.SetActive(false);
	}


}
