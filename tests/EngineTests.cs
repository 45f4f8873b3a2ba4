/*
 * Checks engine behaviour the game depends on: a destroyed object stays non-null until the frame
 * ends, and stopping a coroutine by name leaves one started from an enumerator running. Loading a
 * level drops LoadingBar while the HttpService singleton survives.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class EngineTests
{
	class Counter : MonoBehaviour
	{
		public int ticks, startTicks;
		/// <summary>
		/// A coroutine Start is run by the engine on its own, so startTicks counting frames shows
		/// that it ran without any StartCoroutine call.
		/// </summary>
		IEnumerator Start()
		{
			while (true) { startTicks++; yield return null; }
		}
		public IEnumerator Tick()
		{
			while (true) { ticks++; yield return null; }
		}
	}

	[Fact]
	public void DestroyedObjectsEqualNullAfterTheFrame()
	{
		Host.Reset();
		GameObject go = new GameObject("Doomed");
		Counter c = go.AddComponent<Counter>();
		Object.Destroy(go);
		Assert.True(go != null);
		Host.Frame();
		Assert.True(go == null);
		Assert.True(c == null);
		Assert.False(GameObject.Find("Doomed") == go);
	}

	[Fact]
	public void CoroutineStartRunsAndStopCoroutineStopsOnlyByName()
	{
		Host.Reset();
		Counter byName = new GameObject("A").AddComponent<Counter>();
		Counter byRoutine = new GameObject("B").AddComponent<Counter>();
		byName.StartCoroutine("Tick");
		byRoutine.StartCoroutine(byRoutine.Tick());
		Host.Frame();
		Host.Frame();
		Assert.True(byName.startTicks >= 2);
		byName.StopCoroutine("Tick");
		// byRoutine was started from an enumerator, so stopping it by name leaves it running, and
		// it ticks once more in the next frame.
		byRoutine.StopCoroutine("Tick");
		int a = byName.ticks, b = byRoutine.ticks;
		Host.Frame();
		Assert.Equal(a, byName.ticks);
		Assert.Equal(b + 1, byRoutine.ticks);
	}

	[Fact]
	public void LoadLevelKeepsDontDestroyOnLoadAndDropsTheRest()
	{
		Session.FreshPrefs();
		string output = Session.Play("wait 6; scene; active LoadingBar");
		Assert.Contains("GameUI\nerror: no object at 'LoadingBar'", output);
		Assert.True(HttpService.GetSingleton() != null);
	}
}
