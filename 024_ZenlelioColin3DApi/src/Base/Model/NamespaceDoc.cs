namespace Zenlelio.Colin3D.Api.Base.Model
{
    // Named by the usings of CreateProjectRequest, EnumerateNavigationStepsResponse and
    // SelectFromPlanesRequest; none of them uses a type from it.
}
