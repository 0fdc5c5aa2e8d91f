/*
 * Per-type shared instance: the getter lazily creates one via Activator.CreateInstance under a
 * double-checked lock, and the setter replaces it.
 */
using System;
using UnityEngine;

public class Singleton<T> {

	static readonly object sync =new object();
	static T instance;
	public static T Instance {
		
		get {
			if (instance == null) {
				lock(sync)
				{
				if (instance == null) {
					instance = Activator.CreateInstance<T>();
				}}
				}
			return instance;
		}
		set{
			instance =value;
			Debug.Log("设置泛型单例");
		}
	}
}
