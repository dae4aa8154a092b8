/*
 * Internal contract for platform-specific client pieces: player stats fetched through a native
 * client pointer, plus token and platform configuration factories.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;

namespace GooglePlayGames
{
	interface IClientImpl
	{
		void GetPlayerStats (IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

		TokenClient CreateTokenClient(string playerId, bool reset);

		PlatformConfiguration CreatePlatformConfiguration();
	}
}
