/*
 * Fetches an image URI with UnityWebRequest and wraps the texture in a sprite covering the whole
 * texture with a centered pivot. Success needs no request error and response code 200; otherwise
 * isError is set, Value stays null and Error gets a message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class InternalWebSpriteLoader : IInternalURILoader<Sprite>
{
	public Sprite Value { get; private set; }
	public bool isError { get; private set; }
	public string Error { get; private set; }

	public IEnumerator Load(string URI)
	{
		using (var www = UnityWebRequest.GetTexture(URI))
		{ 
			yield return www.Send();

	        if (!www.isError && www.responseCode == 200)
	        {
	            var tx = DownloadHandlerTexture.GetContent(www);
				if (tx != null)
				{
		            var sprite = Sprite.Create(tx, new Rect(0, 0, tx.width, tx.height), new Vector2(0.5f, 0.5f));
		            Value = sprite;
				}
				else
				{
					isError = true;
					Error = "Loaded texture is null";
				}
	        }
	        else
	        {
	        	isError = true;
	        	Error = www.error;

	        	// Example: error "X" with code 404 gives "X.HTTP response code: 404"; an empty
	        	// error gives just the code text.
	        	if (www.responseCode != 200)
	        	{
	        		if (!string.IsNullOrEmpty(Error))
	        		{
	        			Error += ".";
	        		}

	        		Error += "HTTP response code: " + www.responseCode;
	        	}
	        }
		}
	}
}
