/*
 * Downloads a queue of remote files to local storage, with work split across three threads. Update
 * runs on the main thread and drives a state machine over the head of the queue. LoadStart issues
 * an asynchronous HTTP request, and _OnResponsed runs on a pool thread to record the response. A
 * background thread reads the body into a WebLoadStream every 20 ms. Once the buffer is full,
 * Update saves it, invokes OnLoadComplateCallback with the URL and moves to the next entry.
 * _requestState, _stream and S_Stream are shared by all three threads.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A download normally goes WAITING, RESPONSING, LOADING, then COMPLETED or EXCEPTION; after the
/// callback, Update returns to WAITING if entries remain, otherwise to NONE.
/// </summary>
public enum WebRequestState
{
	NONE,
	WAITING,
	RESPONSING,
	LOADING,
	COMPLETED,
	EXCEPTION,
}

/// <summary>
/// 动态资源更新
/// </summary>
public class DynamicResLoad
{
	#region Delegate
	public delegate void DynamicResLoadCallback(object data);
	#endregion

	#region Property
	/// <summary>
	/// 单例
	/// </summary>
	public static DynamicResLoad Instance 
	{
		// The constructor stores itself in _instance, so the discarded new expression is enough to
		// fill it.
		get
		{
			if (_instance == null)
			{
				new DynamicResLoad();
			}
			return _instance;
		}
	}
	#endregion

	#region Field
	/// <summary>
	/// Web流下载委托
	/// </summary>
	public DynamicResLoadCallback OnLoadComplateCallback;

	/// <summary>
	/// _loadList keeps the queue order while _loadDic maps each URL to its file name; index 0 is
	/// always the entry being downloaded.
	/// </summary>
	private List<string> _loadList = new List<string>();
	private Dictionary<string, string> _loadDic = new Dictionary<string, string>();
	private Stream _stream;
	private HttpWebRequest _webRequest;
	private HttpWebResponse _webResponse;
	private DateTime _localModifedTime;
	private DateTime _remoteModifiedTime;
	/// <summary>
	/// The 1024-byte buffer grows through Size or by doubling in Read, and is reused for every
	/// download.
	/// </summary>
	private WebLoadStream S_Stream = new WebLoadStream(1024);
	private WebRequestState _requestState;
	private bool _newThreadEnd;
	private static Thread _newThread = null;
	private static DynamicResLoad _instance;
	#endregion

	/// <summary>
	/// 构造函数
	/// </summary>
	public DynamicResLoad()
	{
		// Only the first instance becomes the singleton; later constructions leave it unchanged.
		if (_instance != null) { return; }
		_instance = this;
	}

	/// <summary>
	/// 新开线程
	/// </summary>
	public void AddThread()
	{
		// Only one reader thread runs at a time; LoadEnd clears _newThread so that a later
		// LoadStart can start a fresh one.
		if (_newThread != null)
		{
			return;
		}
		_newThreadEnd = false;
		_newThread = new Thread(new ThreadStart(_ThreadCallback));
		_newThread.IsBackground = true;
		_newThread.Start();
	}

	private void _ThreadCallback()
	{
		while (true)
		{
			// An old thread also exits when _newThread now refers to a different thread, which
			// happens after LoadEnd followed by AddThread.
			if (_newThreadEnd || _newThread != Thread.CurrentThread) { break; }
			_ToReadStream();
			Thread.Sleep(20);
		}
	}

	private void _ToReadStream()
	{
		try
		{
			// Before any response, Size equals the loaded length (both zero), so Read returns
			// without touching the null _stream.
			S_Stream.Read(_stream);
		}
		catch (Exception e)
		{
			if (_requestState == WebRequestState.LOADING)
			{
				_requestState = WebRequestState.EXCEPTION;
				S_Stream.Reset();
				// With Size and the loaded length both zero, Read becomes a no-op, so the thread
				// stops reading the broken stream.
				S_Stream.Size = 0;
			}
			Debug.LogWarning("_TryLoad" + (_loadList.Count > 0 ? _loadDic[_loadList[0]] : "") + " Error/" + e);
		}
	}

	#region Main
	/// <summary>
	/// Monobehaviour.Update在Main调用
	/// </summary>
	public void Update()
	{
		// Must be called every frame on the main thread, since state changes made by the other
		// threads are only acted on here.
		if (_loadList.Count == 0) { return; }
		switch (_requestState)
		{
		case WebRequestState.WAITING:
			if (_loadList.Count != 0)
			{
				LoadStart();
			}
			break;
		case WebRequestState.LOADING:
			bool isLoaded = _TryLoad();
			if (isLoaded)
			{
				_requestState = WebRequestState.COMPLETED;
			}
			break;
		case WebRequestState.COMPLETED:
		case WebRequestState.EXCEPTION:
			// Fires for a saved download, an up-to-date skip and a failure alike, so the callback
			// must be assigned before the first download finishes.
			OnLoadComplateCallback(_loadList[0]);
			_Remove(0);
			if (_loadList.Count != 0)
			{
				_requestState = WebRequestState.WAITING;
			}
			else
			{
				_requestState = WebRequestState.NONE;
			}
			break;
		}
	}

	/// <summary>
	/// 加载
	/// </summary>
	public void Load(string path, string file)
	{
		// A URL that is already queued is ignored; a download is only started from NONE, so a
		// running download is never interrupted.
		_Add(path, file);
		if (_requestState == WebRequestState.NONE)
		{
			_requestState = WebRequestState.WAITING;
		}
	}

	private void _Add(string path, string file)
	{
		if (!_loadDic.ContainsKey(path))
		{
			_loadDic.Add(path, file);
			_loadList.Add(path);
		}
	}

	private void _Remove(int index)
	{
		if (index >= _loadList.Count) { return; }
		if (_loadDic.ContainsKey(_loadList[index]))
		{
			_loadDic.Remove(_loadList[index]);
			_loadList.RemoveAt(index);
		}
	}


	/// <summary>
	/// 加载开始
	/// </summary>
	public void LoadStart()
	{
		if (_loadList.Count == 0) { return; }
		AddThread();
		_requestState = WebRequestState.RESPONSING;
		_webRequest = WebRequest.Create(_loadList[0]) as HttpWebRequest;
		_webRequest.UserAgent = "MSIE";
		// The response is handled on a thread-pool thread by _OnResponsed.
		_webRequest.BeginGetResponse(_OnResponsed, null);
	}

	/// <summary>
	/// 加载结束
	/// </summary>
	public void LoadEnd()
	{
		// Signals the reader thread to stop and discards every queued entry without invoking the
		// callback.
		_newThreadEnd = true;
		_newThread = null;
		_requestState = WebRequestState.NONE;
		_loadList.Clear();
		_loadDic.Clear();
		if (_stream != null) { _stream.Close(); }
		if (_webResponse != null) { _webResponse.Close(); }
		_webRequest = null;
		_webResponse = null;
	}

	/// <summary>
	/// 获取请求结果
	/// </summary>
	private void _OnResponsed(System.IAsyncResult result)
	{
		try
		{
			_webResponse = _webRequest.EndGetResponse(result) as HttpWebResponse;
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
			_requestState = WebRequestState.EXCEPTION;
			return;
		}
		_remoteModifiedTime = _webResponse.LastModified;
		// When the remote LastModified is not newer than _localModifedTime, nothing is downloaded
		// and the entry completes without saving.
		if (_localModifedTime >= _remoteModifiedTime)
		{
			_webResponse.Close();
			_webRequest = null;
			_webResponse = null;
			_requestState = WebRequestState.COMPLETED;
		}
		else
		{
			_stream = _webResponse.GetResponseStream();
			S_Stream.Reset();
			// ContentLength is -1 when the server omits it, which puts WebLoadStream into its
			// growing mode.
			S_Stream.Size = (int)_webResponse.ContentLength;
			_requestState = WebRequestState.LOADING;
		}
	}

	/// <summary>
	/// 尝试读取
	/// </summary>
	private bool _TryLoad()
	{
		if (S_Stream.IsComplete)
		{
			// The file name stored for the URL is turned into a path by
			// LoadManager.GetDynamicAssetsPath.
			S_Stream.SaveAs(LoadManager.GetDynamicAssetsPath(_loadDic[_loadList[0]]), _remoteModifiedTime);
			_webResponse.Close();
			_stream.Close();
			_webRequest = null;
			_webResponse = null;
			_stream = null;
			_requestState = WebRequestState.COMPLETED;
			return true;
		}
		return false;
	}
	#endregion
}

public class WebLoadStream
{
	private int _loadedLength = 0;
	private int _size = 0;
	private byte[] _mem;

	#region Property
	public int Size
	{
		get
		{
			return _size;
		}
		set
		{
			_size = value;
			// The buffer only grows, never shrinks; a negative size leaves it as it is.
			if (value > _mem.Length)
			{
				_mem = new byte[_size];
			}
		}
	}
	public bool IsComplete
	{
		get
		{
			return Size == _loadedLength;
		}
	}
	#endregion

	#region Constructor

	/// <summary>
	/// 构造函数
	/// </summary>
	public WebLoadStream(int bufferSize)
	{
		_mem = new byte[bufferSize];
	}

	/// <summary>
	/// 重置
	/// </summary>
	public void Reset()
	{
		_loadedLength = 0;
	}
	#endregion

	#region Main
	/// <summary>
	/// 读取流数据
	/// </summary>
	public void Read(Stream stream)
	{
		// With a known size, each call reads at most the remaining bytes. With a negative size,
		// the buffer doubles when full (1024 to 2048), and a zero read fixes _size to the loaded
		// length, so IsComplete becomes true.
		if (_size == _loadedLength) { return; }
		if (_size < 0)
		{
			if (_loadedLength == _mem.Length)
			{
				Array.Resize(ref _mem, _mem.Length * 2);
			}
			int count = stream.Read(_mem, _loadedLength, _mem.Length - _loadedLength);
			if (count == 0) { _size = _loadedLength; return; }
			_loadedLength += count;
			return;
		}
		int read = stream.Read(_mem, _loadedLength, _size - _loadedLength);
		// This exception reaches _ToReadStream, which turns it into the EXCEPTION state.
		if (read == 0) { throw new IOException("Stream ended before all data was read"); }
		_loadedLength += read;
	}

	/// <summary>
	/// 保存为
	/// </summary>
	public void SaveAs(string path, DateTime modifiedTime)
	{
		try
		{
			// Only the loaded bytes are written; failures are logged and not rethrown, so Update
			// still reports the entry as finished.
			using (var w = File.Create(path, Size))
			{
				w.Write(_mem, 0, _loadedLength);
				w.Flush();
				w.Close();
			}
		}
		catch (Exception e)
		{
			Debug.Log("=====================------------------------SaveAs File FileStream Erro:" + e.Message);
		}
	}
	#endregion
}
