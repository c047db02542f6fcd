using UnityEngine;

/// <summary>
/// Config update event handler.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
