// Stand-in for the AppMetrica analytics SDK: a reported event is written to the output.
using System;

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    public void ReportEvent(string message) => Console.WriteLine("AppMetrica: " + message);
}

// Stand-in for the SDK's config, for the delegate in src/YandexAppMetricaConfig.cs.
public struct YandexAppMetricaConfig { }
