/*
 * Receives Android permission results from Java through an AndroidJavaProxy for the listener
 * interface named in the constructor, turns them into a map from permission name to granted flag,
 * and passes that map to PermissionsRequester.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
public class PermissionsCallback : AndroidJavaProxy
{
    public PermissionsCallback() : base("com.belsavel.permissionsrequester.PermissionsRequester$PermissionsResultsListener")
    {
    }
    
    void onRequestPermissionsResult(AndroidJavaObject dataContainer)
    {
        AndroidJavaObject requestedJavaArray = dataContainer.Get<AndroidJavaObject>("requested");
        AndroidJavaObject statusesJavaArray = dataContainer.Get<AndroidJavaObject>("statuses");
        
        IntPtr rawRequestedArray = requestedJavaArray.GetRawObject();
        IntPtr rawStatusesArray = statusesJavaArray.GetRawObject();
        
        // If either array is null on the Java side, no notification is sent.
        if (rawRequestedArray == IntPtr.Zero || rawStatusesArray == IntPtr.Zero)
        {
            return;
        }
        
        // This may trigger exceptions if the array length is 0 (due to lazy Get(memberName) inside these loops storing potentially invalid references)
        string[] requested = AndroidJNIHelper.ConvertFromJNIArray<string[]>(requestedJavaArray.GetRawObject());
        int[] statuses = AndroidJNIHelper.ConvertFromJNIArray<int[]>(statusesJavaArray.GetRawObject());
        
        var permissionsGrantedLookup = new Dictionary<string, bool>();
        for (int i = 0 ; i < requested.Length ; ++i)
        {
            // The two arrays are parallel; a status of 0 counts as granted, and a name that
            // appears again later overwrites the earlier entry.
            bool granted = statuses[i] == 0;
            permissionsGrantedLookup[requested[i]] = granted;
        }
 
        PermissionsRequester.Instance.NotifyOfPermissionsChange(permissionsGrantedLookup);
    }
}
}
