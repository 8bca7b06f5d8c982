// Stand-in for the RAIN AI: an AIRig whose working memory holds named items. The AI's behaviour
// tree is not rebuilt; the example and the tests set the items that it would set.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
	public class AIRig : MonoBehaviour
	{
		public AI AI = new AI();
	}

	public class AI
	{
		public WorkingMemory WorkingMemory = new WorkingMemory();
	}

	public class WorkingMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();
		public T GetItem<T>(string name) => items.TryGetValue(name, out object item) ? (T)item : default(T);
		public void SetItem<T>(string name, T value) => items[name] = value;
	}
}
