/*
 * Gives entities JSON round-tripping through JsonFx, always using the object's runtime type, so
 * subclasses write and rebuild as themselves. Populate fills this instance in place, while both
 * Deserialize overloads return a new object.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using Pathfinding.Serialization.JsonFx;

namespace Brarano.Entity
{
	/// <summary>
	/// 此类的主要用途是，让所有实体都从此类中继承，并实现序列化与反序列化的功能
	/// </summary>
	public class Serializable:ISerializable
	{
		public Serializable ()
		{}

		#region ISerializable implementation

		/// <summary>
		/// 此处统一使用JSON格式进行序列化及反序列化
		/// </summary>

		public virtual string Serialize ()
		{
			return JsonWriter.Serialize (this);
		}

		public virtual void Populate (string jsonStr)
		{
			JsonReader reader = new JsonReader(jsonStr);
		
			reader.PopulateObject(this);
		}

		public virtual object Deserialize (string jsonStr)
		{
			Type type = GetType ();
			
			JsonReader reader = new JsonReader(jsonStr);
			
			// Returns a fresh instance of the runtime type; this object itself is left unchanged.
			object r = reader.Deserialize (type);
			return r;
		}
		
		public static object Deserialize (string jsonStr, ref object obj)
		{
			// obj must be non-null because its runtime type picks the target; the caller's
			// reference is then replaced by the new object.
			Type type = obj.GetType ();
			
			JsonReader reader = new JsonReader(jsonStr);
			
			obj = reader.Deserialize (type);
			return obj;
		}
		
		public virtual void SetFromObject (object obj)
		{
			Type type = obj.GetType ();
		}

		#endregion
		
		
	}
	
}
