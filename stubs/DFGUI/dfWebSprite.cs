// Replacement for the df GUI library's web sprite: LoadImage loads the image at URL (a file path, a
// file: URL or an http URL on this machine; no other host is reached) in the background, showing
// LoadingImage meanwhile. On the engine loop's next frame after it ends, the sprite shows a Texture2D
// of what was loaded and raises DownloadComplete, or shows ErrorImage and raises DownloadError.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class dfWebSprite : dfTextureSprite
{
	private Task<byte[]> download;

	public event PropertyChangedEventHandler<Texture> DownloadComplete;
	public event PropertyChangedEventHandler<string> DownloadError;

	public string URL { get; set; }

	public Texture2D LoadingImage { get; set; }

	public Texture2D ErrorImage { get; set; }

	public void LoadImage()
	{
		Texture = LoadingImage;
		download = Fetch(URL);
	}

	private static Task<byte[]> Fetch(string url)
	{
		try
		{
			var uri = new Uri(url, UriKind.RelativeOrAbsolute);
			if (!uri.IsAbsoluteUri || uri.IsFile)
			{
				return File.ReadAllBytesAsync(uri.IsAbsoluteUri ? uri.LocalPath : url);
			}
			if (uri.Scheme != Uri.UriSchemeHttp || !uri.IsLoopback)
			{
				throw new InvalidOperationException("Only files and http URLs on this machine can be loaded: " + url);
			}
			return new HttpClient().GetByteArrayAsync(uri);
		}
		catch (Exception e)
		{
			return Task.FromException<byte[]>(e);
		}
	}

	private void Update()
	{
		if (download == null || !download.IsCompleted)
		{
			return;
		}
		Task<byte[]> done = download;
		download = null;
		var image = new Texture2D(2, 2);
		if (done.IsCompletedSuccessfully && image.LoadImage(done.Result))
		{
			Texture = image;
			DownloadComplete?.Invoke(this, image);
		}
		else
		{
			Texture = ErrorImage;
			DownloadError?.Invoke(this, done.IsFaulted ? done.Exception.InnerException.Message : "Not an image: " + URL);
		}
	}
}
