/*
 * Extension methods that fill an AppConfigFieldsMessage either from a Base64 string of its
 * serialized bytes or from fixed defaults, and can write it back to PlayerPrefs.
 * InitializeWithDefaultsOrCustom asks GetCustomSerializedFields for that string. The lookup runs
 * only in debug builds or the editor: it tries the PlayerPrefs key "appconfig" first and then the
 * AppConfig resource prefab. Release builds therefore always end up with the defaults.
 */
using UnityEngine;
using System;
using Belsavel.Core;
using Belsavel.Core.Initialization;

public static class AppConfigFieldsMessageExtensions {
    public static void InitializeWithDefaultsOrCustom(this AppConfigFieldsMessage mesage) {
        string customSerializedFields = mesage.GetCustomSerializedFields();
        if (string.IsNullOrEmpty(customSerializedFields)) {
            mesage.SetupWithDefaultValues();
        }
        else {
            // Convert.FromBase64String throws FormatException on a malformed string, so a bad
            // stored value stops initialization here.
            mesage.Deserialize(Convert.FromBase64String(customSerializedFields));
        }
    }

    public static void SaveToPlayerPrefs(this AppConfigFieldsMessage mesage) {
        string serializedFields = Convert.ToBase64String(mesage.Serialize());
        PlayerPrefs.SetString("appconfig", serializedFields);
        // Save writes PlayerPrefs to storage now instead of waiting for a normal application exit.
        PlayerPrefs.Save();
    }

    //Load saved serializedFields first.
    //If not, then loads from the AppConfigFields prefab.
    //We want to keep this fields inside the prefab instead of hardcoded them. This way, all the clients should share the same default values.
    public static string GetCustomSerializedFields(this AppConfigFieldsMessage mesage) {
        string customSerializedFields = null;

        if (Debug.isDebugBuild || Application.isEditor) {
            customSerializedFields = PlayerPrefs.GetString("appconfig", null);

            if (string.IsNullOrEmpty(customSerializedFields)) {
                var appConfigAsset = (GameObject)Resources.Load("AppConfig");
                if (appConfigAsset != null) {
                    var appConfigFields = appConfigAsset.GetComponent<AppConfigFields>();
                    // The prefab's own message is serialized and Base64-encoded into the same form
                    // SaveToPlayerPrefs writes, so InitializeWithDefaultsOrCustom decodes both
                    // sources the same way.
                    customSerializedFields = Convert.ToBase64String(appConfigFields.fields.Serialize());
                }
            }
        }

        return customSerializedFields;
    }

    static void SetupWithDefaultValues(this AppConfigFieldsMessage mesage) {
        mesage.environment = BuildEnvironment.Production;
        mesage.customDeviceIdentifier = string.Empty;
        mesage.customConnectUrl = string.Empty;
    }
}
