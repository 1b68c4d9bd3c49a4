/*
 * Runs a countdown in a component's Update: createTimer makes its object, startTiming arms it, and
 * each frame it adds scaled or unscaled time, reports the total, and at the limit calls
 * onComplete, then repeats or stops.
 */
using System;
using UnityEngine;

public class Timer : MonoBehaviour
{
	float time;
	float elapsed;
	Action onComplete;
	Action<float> onUpdate;
	bool ignoreTimeScale;
	bool repeat;
	bool destroyWhenDone;
	bool running;

	// The timer's object carries the given name, so it can be found and destroyed to cancel it.
	public static Timer createTimer(string name)
	{
		return new GameObject(name).AddComponent<Timer>();
	}

	public void startTiming(float time, Action onComplete, Action<float> onUpdate, bool ignoreTimeScale, bool repeat, bool destroyWhenDone)
	{
		this.time = time;
		this.onComplete = onComplete;
		this.onUpdate = onUpdate;
		this.ignoreTimeScale = ignoreTimeScale;
		this.repeat = repeat;
		this.destroyWhenDone = destroyWhenDone;
		elapsed = 0;
		running = true;
	}

	void Update()
	{
		if(!running)
			return;
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if(onUpdate != null)
			onUpdate(elapsed);
		if(elapsed < time)
			return;
		onComplete();
		if(repeat)
			elapsed -= time;
		else
		{
			running = false;
			if(destroyWhenDone)
				Destroy(gameObject);
		}
	}
}
