/*
 * Plays tutorial voice clips, downloaded as MP3 files, through the AudioSource on mark.voice,
 * steered by flag fields on the shared Global component. Other components set Start and Stop
 * flags; each frame while glo.go is set, Update clears the ones it handles, stops first and starts
 * after. When a page's text clip finishes, Update fetches that page's act clip; when the act clip
 * ends, or could not be loaded, it moves to the next tutorial page unless productTag is 17 or 18.
 * The two coroutines report back by setting Started, Error and NoAct flags that Update polls.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class WWWTutoVoice : MonoBehaviour {

	string voiceURL = "https://voice-files.example/tuto";

	Global glo;
	Marker mark;
	TutoPageActions tutoPA;

	void Awake()
	{
		// The objects /Scr, /Marker and /Tuto must exist when Awake runs, or these lookups throw.
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
	}

	void 	Update () 
	{
		if(glo.go)
		{
			if(glo.voiceCPDStop)
			{
				mark.voice.GetComponent<AudioSource>().Stop();

				glo.voiceCPDStop = false;
				glo.voiceCPDStarted = false;
			}

			if(glo.voiceTextStop)
			{
				mark.voice.GetComponent<AudioSource>().Stop();

				glo.voiceTextStop = false;
				glo.voiceTextStarted = false;
			}

			if(glo.voiceActStop)
			{
				mark.voice.GetComponent<AudioSource>().Stop();

				glo.voiceActStop = false;				
				glo.voiceActStarted = false;
			}

			// A productTag other than 11, 16 or 17 fetches nothing, but the request is still
			// cleared.
			if(glo.voiceCPDStart)
			{
				if(glo.productTag == 11)
				{
					StartCoroutine(getVoiceText(22, -1));
				}
				else if (glo.productTag == 16) 
				{
					StartCoroutine(getVoiceText(57, -1));
				}
				else if (glo.productTag == 17) 
				{
					StartCoroutine(getVoiceText(60, -1));
				}
				glo.voiceCPDStart = false;
			}

			if(glo.voiceTextStart)
			{
				StartCoroutine(getVoiceText(glo.tutoLevelId, glo.tutoPageId));
				glo.voiceTextStart = false;
			}

			// The flag is cleared before the coroutine starts, so the act clip is requested once
			// per text clip.
			if(glo.voiceTextStarted && !mark.voice.GetComponent<AudioSource>().isPlaying)
			{
				glo.voiceTextStarted = false;
				StartCoroutine(getVoiceAct(glo.tutoLevelId, glo.tutoPageId));
			}

			// voiceNoAct lets a missing or failed act clip still advance the page once the source
			// is silent.
			if(glo.voiceActStarted || glo.voiceNoAct)
			{
				if(!mark.voice.GetComponent<AudioSource>().isPlaying)
				{
					glo.voiceActStarted = false;
					glo.voiceNoAct = false;

					if(glo.productTag != 17 && glo.productTag != 18)
					{
						tutoPA.actionNextPage();
					}
				}
			}
		}		
	}

	IEnumerator getVoiceText(int tutoId, int pageId) 
	{
		string url;
		// For example, pageId -1 with tutoId 22 gives the suffix "_t22_pCPD.mp3", while tutoId 3
		// and page 5 give "_t3_p5.mp3".
		if(pageId == -1)
		{
			url = voiceURL +"_t" + tutoId.ToString()+"_pCPD.mp3";
		}
		else
		{
			url = voiceURL +"_t" + tutoId.ToString()+"_p" + pageId.ToString()+".mp3";
		}
		UnityWebRequest w = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.MPEG);

		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) 
		{
			AudioClip theClip = DownloadHandlerAudioClip.GetContent(w);

			if(theClip == null)
			{
				Debug.Log("Text voice downloaded ... but no voice clip");	

				glo.voiceTextError = true;
				glo.voiceTextStarted = false;

				w.Dispose();
			}
			else
			{
				glo.voiceTextError = false;

				// Update never polls voiceCPDStarted for completion, so a CPD clip does not chain
				// into an act clip.
				if(pageId == -1)
				{
					glo.voiceCPDStarted = true;
				}
				else
				{
					glo.voiceTextStarted = true;
				}

				// Stopping first keeps a new clip from overlapping one still playing.
				mark.voice.GetComponent<AudioSource>().Stop();
				mark.voice.GetComponent<AudioSource>().PlayOneShot(theClip, 1f);

				w.Dispose();
			}
		} 
		else 
		{	
			Debug.Log(w.error + " ... while downloading Text Voice");	

			glo.voiceTextError = true;
			glo.voiceTextStarted = false;

			w.Dispose(); 
		}
	}

	IEnumerator getVoiceAct(int tutoId, int pageId) 
	{
		// Same naming as the page text clip, but with "_a" before the page id.
		string url = voiceURL +"_t" + tutoId.ToString()+"_a" + pageId.ToString()+".mp3";

		UnityWebRequest w = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.MPEG);

		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) 
		{
			AudioClip theClip = DownloadHandlerAudioClip.GetContent(w);

			if(theClip == null)
			{
				Debug.Log("Act voice downloaded ... but no voice clip");	

				glo.voiceActError = true;
				glo.voiceActStarted = false;
				glo.voiceNoAct = true;

				w.Dispose();
			}
			else
			{
				glo.voiceActError = false;
				glo.voiceActStarted = true;

				mark.voice.GetComponent<AudioSource>().Stop();
				mark.voice.GetComponent<AudioSource>().PlayOneShot(theClip, 1f);

				w.Dispose();
			}

		} 
		else 
		{
			Debug.Log(w.error + " ... while downloading Act Voice");	

			glo.voiceActError = true;
			glo.voiceActStarted = false;

			glo.voiceNoAct = true;

			w.Dispose(); 
		}
	}
}
