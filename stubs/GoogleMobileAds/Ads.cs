// Stand-in for the mobile ads SDK (not the SDK): there is no ad server here. Loading an ad
// succeeds at once and raises AdLoaded; showing an interstitial raises AdOpened, AdClosing and
// AdClosed and leaves it unloaded, so that a new one must be requested.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public readonly int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public readonly List<string> TestDevices = new List<string>(), Keywords = new List<string>();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
		public Gender Gender;
		public DateTime? Birthday;
		public bool? ChildDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string id) { request.TestDevices.Add(id); return this; }
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.ChildDirected = tag; return this; }
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build() => request;
		}
	}

	// What a banner and an interstitial share: the unit id, the events and loading.
	public class Ad
	{
		public readonly string AdUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected Ad(string adUnitId) => AdUnitId = adUnitId;

		public void LoadAd(AdRequest request)
		{
			if (request == null)
			{
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no request" });
				return;
			}
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void Raise(EventHandler<EventArgs> e) => e?.Invoke(this, EventArgs.Empty);
		protected void Open() { Raise(AdOpened); Raise(AdClosing); Raise(AdClosed); }
	}

	public class BannerView : Ad
	{
		public readonly AdSize Size;
		public readonly AdPosition Position;
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { Size = size; Position = position; }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		public bool IsLoaded() => loaded;
		public void Destroy() => loaded = false;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Open();
		}
	}
}
