// Stand-in for Resco.Location: GPS receiver, track recording, route and map services, with the
// members the code calls. The receiver starts and reports a fixed position (0° N, 0° E); tracking
// records it, a route is the straight line between its two ends; there is no map service (nothing is shown).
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
        internal readonly System.Collections.Generic.List<GeoPoint> Points = new System.Collections.Generic.List<GeoPoint>();
        /// <summary>Valid once it holds a point.</summary>
        public bool IsValid { get { return Points.Count > 0; } }
    }
}

namespace Resco.Location.GPS
{
    public class GeoPosition
    {
        public double Latitude, Longitude;
        public bool IsValid { get { return true; } }
    }

    public class GpsDevice : IDisposable
    {
        public static GpsDevice Create() { return new GpsDevice(); }
        public bool Start() { return true; }
        public GeoPosition Position { get { return new GeoPosition(); } }
        public void Dispose() { }
    }

    public class GpsTracking : IDisposable
    {
        public GeoDistance MinimalDistance { get; set; }
        public TimeSpan MinimalTimeDifference { get; set; }
        public double RouteAccuracy { get; set; }
        public bool PreventDeviceSuspend { get; set; }
        public GeoPolyline Polyline = new GeoPolyline();
        public void Start() { Polyline.Points.Add(new GeoPoint(0, 0)); }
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

        /// <summary>One leg, straight from one end to the other.</summary>
        public GeoRouteResult GetRoute(GeoPoint from, GeoPoint to)
        {
            GeoRouteResult r = new GeoRouteResult();
            r.RouteLegs[0].Polyline.Points.AddRange(new[] { from, to });
            return r;
        }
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
