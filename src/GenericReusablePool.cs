/*
 * Gives each item type T one lazily created pool built over a GenericReusableFactory<T>, and wraps
 * the base pool's Acquire and Find so callers get results cast to GenericReusable<T>.
 */
using UnityEngine;

public class GenericReusablePool<T>: AbstractReusablePool where T: class, new() {
	protected GenericReusablePool(AbstractReusableFactory factory) :base(factory){}
	
	#region SINGLETON	
	private static GenericReusablePool<T> sInstance = null;

	/// <summary>
	/// A value containing the singleton instance of the <see cref="GenericReusablePool{T}"/> object.
	/// </summary>
	public static GenericReusablePool<T> Instance {
		get {
			if (sInstance == null) {
				sInstance = new GenericReusablePool<T>(new GenericReusableFactory<T>());
			}
			return sInstance;
		}
	}
	#endregion

	public new GenericReusable<T> Acquire(object parameter) {
		return (GenericReusable<T>) base.Acquire(null); 
	}
	
	public GenericReusable<T> Acquire() {
		return Acquire(null); 
	}
	
	public GenericReusable<T> Find(T value) {
		// Matches by reference identity of the wrapped value, so a T that is equal but a distinct
		// object is not found.
		return (GenericReusable<T>) Find((IReusable reusable) => ReferenceEquals(((GenericReusable<T>) reusable).Value, value));
	}
	
	protected override bool IsMatch (IReusable reusable, object filter)
	{
		// Every reusable matches, whatever filter is passed.
		return true;
	}
}
