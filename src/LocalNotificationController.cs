/*
 * resetLocalNotifications only builds a local list of message texts. GetNextDatesForDay returns 30
 * consecutive days at 21:00, starting the day after startDate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class LocalNotificationController{

	public static void resetLocalNotifications()
	{
		List<string> contentNotificate=new List<string>();
		contentNotificate.Add("It's night, welcome back to Mr. Cowboy :)");
		contentNotificate.Add("Welcome back to Mr. Cowboy and get new achievements now");
		contentNotificate.Add("Are you ready to break new level? Mr. Cowboy now");
		contentNotificate.Add("Mr. Cowboy misses you!");
		contentNotificate.Add("It's moment to get more achievements. Are you ready?");
	}
		
	public static DateTime[] GetNextDatesForDay(DateTime startDate, DayOfWeek desiredDay)
	{
		DateTime next = startDate.AddDays(1);

		TimeSpan promotionInterval1 = new TimeSpan(21, 00, 00);
		// Drops startDate's time of day, so a start at any hour of day D gives D+1 at 21:00 as the
		// first entry and D+30 at 21:00 as the last.
		next = next.Date + promotionInterval1;

		int amount = 30;
		DateTime[] nextDatesArray = new DateTime[amount];
		
		for (int i = 0; i < amount; i++)
		{
			nextDatesArray[i] = next.AddDays(i);
		}
		
		return nextDatesArray;
	}

}
