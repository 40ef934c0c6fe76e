/// <summary>
/// Lazily creates a shared AppInstance on the first sharedInstance call, then keeps returning that
/// same one.
/// </summary>
public  class AppInstance
{
  private static AppInstance instance_;
  public  AppInstance(){
  }
  public static AppInstance sharedInstance(){
    if(instance_ == null){
      instance_ = new AppInstance();
    }
    return instance_;
  }
}
