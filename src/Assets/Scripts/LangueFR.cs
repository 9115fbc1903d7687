/*
 * Builds a French string table in langue, where each entry's position is its lookup index, as the
 * numbered comments mark. Until init runs, langue is null, and each call replaces it with a new
 * list, so references taken earlier keep the old one.
 */
using UnityEngine;
using System.Collections;

public class LangueFR : MonoBehaviour {
	public ArrayList langue;
	
	public void init(){
		// A fresh list per call means repeated init calls never duplicate entries.
		langue = new ArrayList();
		//0
		langue.Add(" dégats");
		//1
		langue.Add(" dégat");
		// Index 2: position alone sets each entry's index, so inserting or removing an Add shifts
		// every later entry away from its index comment.
		langue.Add("LETXTEICI");
		//3
		langue.Add("LETXTEICI");
		//4
		langue.Add("LETXTEICI");
		//5
		langue.Add("LETXTEICI");
		//6
		langue.Add("LETXTEICI");
		//7
		langue.Add("LETXTEICI");
		//8
		langue.Add("LETXTEICI");
		//9
		langue.Add("LETXTEICI");
		//10
		langue.Add("LETXTEICI");
		//11
		langue.Add("LETXTEICI");
		//12
		langue.Add("LETXTEICI");
		//13
		langue.Add("LETXTEICI");
		//14
		langue.Add("LETXTEICI");
		//15
		langue.Add("LETXTEICI");
		//16
		langue.Add("LETXTEICI");
		//17
		langue.Add("LETXTEICI");
		//18
		langue.Add("LETXTEICI");
		//19
		langue.Add("LETXTEICI");
		//20
		langue.Add("LETXTEICI");
		//21
		langue.Add("LETXTEICI");
		//22
		langue.Add("LETXTEICI");
		//23
		langue.Add("LETXTEICI");
		//24
		langue.Add("LETXTEICI");
		//25
		langue.Add("LETXTEICI");
		//26
		langue.Add("LETXTEICI");
		//27
		langue.Add("LETXTEICI");
		//28
		langue.Add("LETXTEICI");
		//29
		langue.Add("LETXTEICI");
		//30
		langue.Add("LETXTEICI");
		//31
		langue.Add("LETXTEICI");
		//32
		langue.Add("LETXTEICI");
		//33
		langue.Add("LETXTEICI");
		//34
		langue.Add("LETXTEICI");
		//35
		langue.Add("LETXTEICI");
		//36
		langue.Add("LETXTEICI");
		//37
		langue.Add("LETXTEICI");
		//38
		langue.Add("LETXTEICI");
		//39
		langue.Add("LETXTEICI");
		//40
		langue.Add("LETXTEICI");
		//41
		langue.Add("LETXTEICI");
		//42
		langue.Add("LETXTEICI");
	}
}
