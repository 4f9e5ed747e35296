/*
 * Wraps a Unity GameObject and keeps its Transform. It also carries a prefab reference and an
 * activeInScene flag. Those two are plain stored values and never touch the GameObject.
 */
using UnityEngine;

public class AVManagedGameObject
{
	private GameObject m_CachedGameObject;
	private Transform m_CachedTransform;
	private GameObject m_PrefabObjectReference;
	private bool m_ActiveInScene;
	
	/// <summary>
	/// The null checks are always true on a new instance. A null gObj throws when its transform is
	/// read.
	/// </summary>
	public AVManagedGameObject(GameObject gObj)
	{
		if(m_CachedGameObject==null) m_CachedGameObject = gObj;
		if(m_CachedTransform ==null) m_CachedTransform = m_CachedGameObject.transform;
	}
	
	public GameObject prefab
	{
		get{return m_PrefabObjectReference;}
		set{m_PrefabObjectReference = value;}		
	}
	
	public bool activeInScene
	{
		get{return m_ActiveInScene;}
		set{m_ActiveInScene = value;}		
	}	
	
	public GameObject gameObject{ get{ return m_CachedGameObject; }	}
		
	public Transform transform{get{ return m_CachedTransform; }}
		
	public string name{ 
		get{ return m_CachedGameObject.name; }
		set{ m_CachedGameObject.name = value; }
	}			
}
