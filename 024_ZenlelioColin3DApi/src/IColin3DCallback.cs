/*
 * Declares the client's one-way callback contract and the enum that chooses how a new request's
 * parameters are initialized.
 */
namespace Zenlelio.Colin3D.Api
{
  using System.ServiceModel;
  using System.Runtime.Serialization;

  [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
  public enum ParamAllocation
  {
    [EnumMember]
    FromDefault,

    [EnumMember]
    FromCurrent
  }

  [ServiceContract()]
  public interface IColin3DCallback
  {
    [OperationContract(IsOneWay=true)]
    void Callback(CallbackData callbackData);
  }
}
