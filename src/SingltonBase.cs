/*
 * Lazily creates one shared T through new T() on first Instance access, then returns it.
 */
using UnityEngine;

public abstract class SingltonBase<T> where T : class , new() {
	private static T instatnce;

	protected SingltonBase() {

	}

	public static T Instance{
		get{
			if( instatnce == null ){
				instatnce = new T();
			}
			return instatnce ;
				}
	}

	}
