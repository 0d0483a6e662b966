/*
 * Holds one food item's type code, x and y position, texture and foodType; the constructor leaves
 * texture null.
 */
using UnityEngine;

[System.Serializable]
public struct Food {
	public int type;
	public float foodX, foodY;
	public Texture texture;
	public Action foodType;
	
	public Food(int type, float foodX, float foodY, Action foodType){
		this.type = type;
		this.foodX = foodX;
		this.foodY = foodY;
		this.texture = null;
		this.foodType = foodType;
	}
	
}
