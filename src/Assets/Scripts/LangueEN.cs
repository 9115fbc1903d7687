/*
 * Builds an English string table indexed by position, as the numbered comments mark; langue stays
 * null until init runs.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class LangueEN : MonoBehaviour
	{
		public ArrayList langue;

		public void init(){
			langue = new ArrayList();
			//0
			langue.Add("Beg");
			//1
			langue.Add("Stop begging");
			//2
			langue.Add("You have been begging for");
			//3
			langue.Add("You earned");
			//4
			langue.Add("You found nothing");
			//5
			langue.Add("You found");
		}
	}
}
