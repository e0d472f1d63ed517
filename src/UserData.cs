using System;
using UnityEngine;
// The player's purse and experience, on the object tagged "Player".
[Serializable]
public class UserData : MonoBehaviour
{
	public float startingBalance = 1000;
	public float coins;
	// The balance as shown: it rolls up to coins over a second after a win.
	public float fluxCoins;
	public float experience;
	private float rollUpSpeed;

	public virtual void Awake() {
		this.coins = this.startingBalance;
		this.fluxCoins = this.coins;
	}
	public virtual void Update() {
		if (this.fluxCoins != this.coins) {
			this.fluxCoins = Mathf.MoveTowards(this.fluxCoins, this.coins, this.rollUpSpeed * Time.deltaTime);
		}
	}
	public virtual void AddCoins(float amount, bool increment, int bet) {
		this.coins += amount;
		if (increment) {
			this.rollUpSpeed = Math.Abs(this.coins - this.fluxCoins);
		}else {
			this.fluxCoins = this.coins;
		}
	}
	public virtual void AddExperience(float amount) {
		this.experience += amount;
	}
}
