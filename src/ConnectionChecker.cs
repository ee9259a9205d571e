/*
 * Decides whether the device can reach the internet, trying cheap checks first and network
 * requests last, and returns true at the first check that succeeds. The blocking web requests run
 * only when the platform reachability flags report no connection.
 */
using UnityEngine;

using System;
using System.Net;
using System.IO;

public class ConnectionChecker {
	
	private static string URL = "http://www.google.com";
	
	public static bool isConnectedToInternet(){
		if (iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork) {
			return true;
		}
		bool status;
		// Local-network and carrier-data reachability both count as connected; any other value
		// falls through to the request checks below.
		switch (Application.internetReachability) {
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			status = true;
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			status = true;
			break;
		default:
			//if we are unreachable, just return false
			status = false;
			break;
		}
		if (status) {
			return true;
		}
		if (hasConnection()) {
			return true;
		}
		
		if (checkConnectionResponse(URL)) {
			return true;
		}
		return false;
	}
	
	private static bool checkConnectionResponse( string url) {
		try {
			HttpWebRequest req = (HttpWebRequest) WebRequest.Create(URL);
			// Timeout is in milliseconds, so the request gives up after one second; a timeout or
			// any other exception lands in the catch and yields false.
			req.Timeout = 1000;
			req.Credentials = CredentialCache.DefaultNetworkCredentials;
			using (HttpWebResponse resp = (HttpWebResponse) req.GetResponse())
			if (resp.StatusCode == HttpStatusCode.OK){
				return true;
			} else {
				return false;
			}
		}
		catch (Exception) {
			return false;
		}
	}
	
	
	private static bool hasConnection() {
		try {
			using (System.Net.WebClient webClient = new System.Net.WebClient())
			using (System.IO.Stream stream = webClient.OpenRead(URL)) { }
		}
		catch {
			return false;
		}
		return true;
	}
}
