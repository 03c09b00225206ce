// Stand-in for the Unity engine's Instantiate, cloning a hierarchy as Unity's serialization would (written from Unity's public docs).
// Game scripts: public and [SerializeField] fields are copied; [Serializable] classes/structs, arrays and Lists of them deeply;
// references to objects inside the cloned hierarchy point to their clones, other objects (assets, scene objects) stay shared.
// Engine stand-in components (this assembly) have all their fields copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags cFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int cMaxDepth = 10;

		internal static Object mInstantiate(Object aOriginal)
		{
			if (aOriginal == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject lRoot = aOriginal as GameObject;
			if (lRoot == null && aOriginal is Component) lRoot = ((Component)aOriginal).gameObject;
			if (lRoot == null)
			{
				// An asset such as a material: through its copy constructor when it has one (as Unity's Material(Material) does).
				ConstructorInfo lCtor = aOriginal.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { aOriginal.GetType() }, null);
				Object lCopy = lCtor != null ? (Object)lCtor.Invoke(new object[] { aOriginal }) : aOriginal.mShallowClone();
				lCopy.name = aOriginal.name + "(Clone)";
				return lCopy;
			}

			Dictionary<Object, Object> lMap = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> lPairs = new List<KeyValuePair<Component, Component>>();
			GameObject lClone = mCloneObject(lRoot, lMap, lPairs);
			foreach (KeyValuePair<Component, Component> lPair in lPairs) mCopyComponent(lPair.Key, lPair.Value, lMap);

			lClone.name = lRoot.name + "(Clone)";
			Transform lT = lClone.transform;
			lT.localPosition = lRoot.transform.position;
			lT.localRotation = lRoot.transform.rotation;
			lT.localScale = lRoot.transform.localScale;

			Engine.mSyncTree(lClone);
			return aOriginal is Component ? lMap[aOriginal] : lClone;
		}

		// The object, its components (new instances, fields not yet copied) and its children, registered in hierarchy order.
		static GameObject mCloneObject(GameObject aSrc, Dictionary<Object, Object> aMap, List<KeyValuePair<Component, Component>> aPairs)
		{
			GameObject lGo = new GameObject(aSrc.name, true);
			lGo.tag = aSrc.tag;
			lGo.layer = aSrc.layer;
			lGo.mActiveSelf = aSrc.mActiveSelf;
			Transform lT = lGo.transform;
			lT.localPosition = aSrc.transform.localPosition;
			lT.localRotation = aSrc.transform.localRotation;
			lT.localScale = aSrc.transform.localScale;
			aMap[aSrc] = lGo;
			aMap[aSrc.transform] = lT;
			foreach (Component lC in aSrc.mComponents)
			{
				if (lC is Transform || lC.mDestroyed) continue;
				Component lNew = (Component)Activator.CreateInstance(lC.GetType(), true);
				lGo.mAttach(lNew);
				Engine.mRegister(lNew);
				aMap[lC] = lNew;
				aPairs.Add(new KeyValuePair<Component, Component>(lC, lNew));
			}
			foreach (Transform lChild in aSrc.transform.mChildren)
			{
				if (lChild.mDestroyed) continue;
				GameObject lChildClone = mCloneObject(lChild.gameObject, aMap, aPairs);
				lChildClone.transform.mParent = lT;
				lT.mChildren.Add(lChildClone.transform);
			}
			return lGo;
		}

		static void mCopyComponent(Component aSrc, Component aDst, Dictionary<Object, Object> aMap)
		{
			if (aSrc is Behaviour) ((Behaviour)aDst).mEnabled = ((Behaviour)aSrc).mEnabled;
			for (Type lT = aSrc.GetType(); lT != typeof(Behaviour) && lT != typeof(Component); lT = lT.BaseType)
			{
				if (lT == typeof(MonoBehaviour)) break;
				bool lEngine = lT.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo lF in lT.GetFields(cFields))
				{
					if (lEngine)
					{
						lF.SetValue(aDst, mCopyEngineValue(lF.GetValue(aSrc), aMap));
						continue;
					}
					if (!mIsSerialized(lF)) continue;
					object lValue;
					if (mCloneValue(lF.GetValue(aSrc), aMap, 0, out lValue)) lF.SetValue(aDst, lValue);
				}
			}
		}

		// Fields of engine stand-ins: object references remapped, arrays and collections copied, the rest as is.
		static object mCopyEngineValue(object aValue, Dictionary<Object, Object> aMap)
		{
			if (aValue == null) return null;
			Object lObj = aValue as Object;
			if ((object)lObj != null) return mRemap(lObj, aMap);
			Array lArray = aValue as Array;
			if (lArray != null)
			{
				Array lCopy = (Array)lArray.Clone();
				for (int i = 0; i < lCopy.Length; i++)
				{
					Object lElem = lCopy.GetValue(i) as Object;
					if ((object)lElem != null) lCopy.SetValue(mRemap(lElem, aMap), i);
				}
				return lCopy;
			}
			Type lType = aValue.GetType();
			if (lType.IsGenericType && (lType.GetGenericTypeDefinition() == typeof(List<>) || lType.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
			{
				return Activator.CreateInstance(lType, aValue);
			}
			return aValue;
		}

		static Object mRemap(Object aObj, Dictionary<Object, Object> aMap)
		{
			Object lMapped;
			return aMap.TryGetValue(aObj, out lMapped) ? lMapped : aObj;
		}

		// Unity serializes public or [SerializeField] fields that are not static, const, readonly or [NonSerialized].
		static bool mIsSerialized(FieldInfo aField)
		{
			if (aField.IsStatic || aField.IsInitOnly || aField.IsLiteral || aField.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!aField.IsPublic && !aField.IsDefined(typeof(SerializeField), true)) return false;
			return !aField.IsDefined(typeof(CompilerGeneratedAttribute), false);
		}

		static bool mIsSerializableClass(Type aType)
		{
			if (aType.IsAbstract || aType.IsInterface || aType.IsGenericType || typeof(Delegate).IsAssignableFrom(aType)) return false;
			if (aType.Assembly == typeof(object).Assembly) return false;
			return aType.IsDefined(typeof(SerializableAttribute), false);
		}

		// A copy of a serialized value; false when Unity would not serialize it (the clone keeps its initial value).
		static bool mCloneValue(object aValue, Dictionary<Object, Object> aMap, int aDepth, out object aResult)
		{
			aResult = aValue;
			if (aValue == null) return true;
			Object lObj = aValue as Object;
			if ((object)lObj != null)
			{
				aResult = mRemap(lObj, aMap);
				return true;
			}
			Type lType = aValue.GetType();
			if (lType.IsPrimitive || lType.IsEnum || aValue is string || aValue is decimal) return true;
			if (lType.IsValueType && lType.Assembly == typeof(Object).Assembly) return true;
			if (aDepth >= cMaxDepth) return false;

			if (lType.IsArray)
			{
				if (lType.GetArrayRank() != 1) return false;
				Array lSrc = (Array)aValue;
				Array lCopy = Array.CreateInstance(lType.GetElementType(), lSrc.Length);
				for (int i = 0; i < lSrc.Length; i++)
				{
					object lElem;
					if (mCloneValue(lSrc.GetValue(i), aMap, aDepth + 1, out lElem)) lCopy.SetValue(lElem, i);
				}
				aResult = lCopy;
				return true;
			}
			if (lType.IsGenericType && lType.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList lCopy = (IList)Activator.CreateInstance(lType);
				foreach (object lItem in (IList)aValue)
				{
					object lElem;
					lCopy.Add(mCloneValue(lItem, aMap, aDepth + 1, out lElem) ? lElem : lItem);
				}
				aResult = lCopy;
				return true;
			}
			if (!mIsSerializableClass(lType)) return false;

			// A [Serializable] class or struct: a new instance (a boxed copy for a struct) with its serialized fields copied.
			object lNew = lType.IsValueType ? aValue : mNewInstance(lType);
			for (Type lT = lType; lT != null && lT != typeof(object) && lT != typeof(ValueType); lT = lT.BaseType)
			{
				foreach (FieldInfo lF in lT.GetFields(cFields))
				{
					if (!mIsSerialized(lF)) continue;
					object lField;
					if (mCloneValue(lF.GetValue(aValue), aMap, aDepth + 1, out lField)) lF.SetValue(lNew, lField);
				}
			}
			aResult = lNew;
			return true;
		}

		static object mNewInstance(Type aType)
		{
			if (aType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(aType, true);
			}
			return RuntimeHelpers.GetUninitializedObject(aType);
		}
	}
}
