/// <summary>
/// Interface for observable script. It was introduced to make clear which scripts can be observed.
/// </summary>
/// <remarks>Also, the method OnPhotonSerializeView must be implemented!</remarks>
public interface IPunObservable
{
    /// <summary>
    /// Called by PUN several times per second, so that your script can write and read synchronization data for the PhotonView.
    /// </summary>
    /// <remarks>
    /// This method will be called in scripts that are assigned as Observed component of a PhotonView.<br/>
    /// PhotonNetwork.SerializationRate affects how often this method is called.<br/>
    /// PhotonNetwork.SendRate affects how often packages are sent by this client.<br/>
    /// 
    /// Implementing this method, you can customize the data a PhotonView regularly synchronizes.
    /// Your code defines what is being sent (content) and how your data is used by receiving clients.
    /// 
    /// Unlike other callbacks, OnPhotonSerializeView only gets called when it is assigned to a PhotonView
    /// as PhotonView.observed script.
    /// 
    /// To make use of this method, the PhotonStream is essential. It will be in "writing" mode" on the
    /// client that controls a PhotonView ("case PhotonStream.isWriting == true").
    /// On all other clients the PhotonStream is in "reading mode" ("case PhotonStream.isReading == true")
    /// and you must read the data in the same sequence and with the same types as you wrote it before.
    /// 
    /// <b>Example:</b> <i>See PhotonView class, Flow Control.<br/>
    /// https://developer.photonengine.com/en/PhotonView
    /// </i>
    /// </remarks>
    /// <param name="stream">Lets you read or write values, depending isWriting property.</param>
    /// <param name="info">Some lightweight information available (changed between OnPhotonSerializeView calls).</param>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
