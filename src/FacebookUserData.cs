/*
 * Copies id and name from the given result, or from a newly constructed FacebookMeResult when none
 * is passed.
 */
using UnityEngine;
using Prime31;

public class FacebookUserData : FacebookMeResult {
	public FacebookUserData(FacebookMeResult data = null) {
		data = data ?? new FacebookMeResult();

		this.id = data.id;
		this.name = data.name;
	}

}
