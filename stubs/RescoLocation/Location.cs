// Stand-in for Resco.Location: GPS receiver, track recording, route and map services, with the
// members the code calls. There is no GPS receiver and no route or map service here: the device
// doesn't start, no position is known, tracks and routes stay empty (not valid), and no map is shown.
using System;

namespace Resco.Location
{
    public enum eUnitSystems { Metric }

    public class GeoDistance
    {
        public GeoDistance(double meters) { }
    }

    public class GeoPoint
    {
        public GeoPoint(double latitude, double longitude) { }
    }

    public class GeoPolyline
    {
        /// <summary>Nothing is recorded or routed here: never valid.</summary>
        public bool IsValid { get { return false; } }
    }
}

namespace Resco.Location.GPS
{
    public class GeoPosition
    {
        public double Latitude, Longitude;
        public bool IsValid { get { return false; } }
    }

    public class GpsDevice : IDisposable
    {
        public static GpsDevice Create() { return new GpsDevice(); }
        /// <summary>No receiver: false.</summary>
        public bool Start() { return false; }
        public GeoPosition Position { get { return null; } }
        public void Dispose() { }
    }

    public class GpsTracking : IDisposable
    {
        public GeoDistance MinimalDistance { get; set; }
        public TimeSpan MinimalTimeDifference { get; set; }
        public double RouteAccuracy { get; set; }
        public bool PreventDeviceSuspend { get; set; }
        public GeoPolyline Polyline = new GeoPolyline();
        public void Start() { }
        public void Stop() { }
        public void Dispose() { }
    }
}

namespace Resco.Location.Services
{
    public enum eServiceProvider { LocationIntegrator, TeleAtlas }

    public class ServiceSettings
    {
        public static readonly ServiceSettings Instance = new ServiceSettings();
        public eServiceProvider DefaultProvider { get; set; }
    }
}

namespace Resco.Location.Services.GeoRoute
{
    public enum eTravelModes { Driving }
    public enum eRouteOptimization { Timely }

    public class GeoRouteLeg
    {
        public GeoPolyline Polyline = new GeoPolyline();
    }

    public class GeoRouteResult
    {
        public GeoRouteLeg[] RouteLegs = { new GeoRouteLeg() };
    }

    public class GeoRoute
    {
        public class RouteOptions
        {
            public eTravelModes TravelMode { get; set; }
            public eUnitSystems Units { get; set; }
            public eRouteOptimization Optimization { get; set; }
        }

        public RouteOptions Options { get; set; }
        public eServiceProvider ServiceProvider { get; set; }

        /// <summary>No route service: one leg with an empty path.</summary>
        public GeoRouteResult GetRoute(GeoPoint from, GeoPoint to) { return new GeoRouteResult(); }
    }
}

namespace Resco.Location.Services.Map
{
    public class GeoMapMarkers
    {
    }

    public class GeoMapPath
    {
        public GeoPolyline Route { get; set; }
    }

    public class GeoMap
    {
        public GeoMap(GeoMapMarkers[] markers) { }
        public GeoMapPath Path { get; set; }
        /// <summary>No map service: nothing is shown.</summary>
        public void ShowInBrowser() { }
    }
}
