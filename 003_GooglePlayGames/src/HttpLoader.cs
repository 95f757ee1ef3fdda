/*
 * Downloads one URL through WWW with retries, optional MD5 checking and a text or binary result.
 * ProccessDownload records each attempt number on the file info and, when a signature is required,
 * polls an Md5ThreadCalculator each frame until its Result is set. After each failed attempt it
 * waits tryCount seconds, then finally calls either the success or the error callback once.
 */
using System.Collections;
using UnityEngine;

public class HttpLoader
{
    private const float ERROR_DELAY = 1.0f;
    private const int DEFAULT_MAX_TRY_COUNT = 5;
    private readonly int _max_try_count;
    
    private readonly IHttpFileInfo _fileInfo;
    private readonly OnSuccessFileLoaded _onSuccess;
    private readonly OnFailFileLoaded _onError;

    public HttpLoader(IHttpFileInfo fileInfo, OnSuccessFileLoaded onSuccess, OnFailFileLoaded onError, int maxTryCount)
    {
        _onSuccess = onSuccess;
        _onError = onError;
        _fileInfo = fileInfo;
        _max_try_count = maxTryCount;
    }

    public HttpLoader(IHttpFileInfo fileInfo, OnSuccessFileLoaded onSuccess, OnFailFileLoaded onError)
        :this(fileInfo, onSuccess, onError, DEFAULT_MAX_TRY_COUNT)
    {
    }

    public IEnumerator ProccessDownload()
    {
        var tryCount = 0;
        var downloaded = false;
        string downloadError = null;

        string stringResult = null;
        byte[] bytesResult = null;

        // With the default of 5 tries, the waits after failures are 1, 2, 3, 4 and 5 seconds; the
        // wait also runs after the last try.
        while(tryCount < _max_try_count && !downloaded)
        {
            tryCount++;
            _fileInfo.TryDownloadCount = tryCount;
			using(var www = new WWW(_fileInfo.Url))
			{
	            yield return www;

	            if (string.IsNullOrEmpty(www.error))
	            {
	            	if (_fileInfo.NeedMd5SignValidation)
	            	{
						var calculator = new Md5ThreadCalculator(www.bytes);
						calculator.Start();

						while (calculator.Result == null)
						{
							yield return null;
						}

						// The hash comparison ignores case, so upper- and lower-case hex
						// signatures both match.
						if (calculator.Result.Equals(_fileInfo.Md5Sign, System.StringComparison.OrdinalIgnoreCase))
						{
							downloaded = true;
						}
						else
						{
							downloadError = string.Format("Invalid md5 hash (calculated: {0}, server: {1})",
															calculator.Result, _fileInfo.Md5Sign);
						}	            		
	            	}
	            	else
	            	{
	            		downloaded = true;
	            	}

	                // Only one result field is filled, by ResultType; the other stays null when
	                // passed to the success callback.
	                if (downloaded)
	                {
		                switch (_fileInfo.ResultType)
		                {
		                    case EHttpResultType.Text:
		                        stringResult = www.text;
		                        break;
		                    case  EHttpResultType.Binary:
		                        bytesResult = www.bytes;
		                        break;
		                } 
	                }
	            }
	            else
	            {
	                downloadError = www.error;
	            }

	            // downloadError keeps the latest failure's message, which is what the error
	            // callback receives.
	            if (!downloaded)
	            {
	                Debug.LogWarning(string.Format("TRY {0}. File {1} downloaded with error {2}. Wait for {3} sec",
	                    tryCount, _fileInfo.Url, downloadError, tryCount * ERROR_DELAY));
	                yield return new WaitForSeconds(tryCount*ERROR_DELAY);        
	            }                
	        }
        }

        if(downloaded)
        {
        	if (_onSuccess != null)
        	{
            	_onSuccess(_fileInfo, stringResult, bytesResult);        		
        	}
        }
        else
        {
        	if (_onError != null)
        	{
        		_onError(_fileInfo, downloadError);
        	}
        }
        
    }
}
