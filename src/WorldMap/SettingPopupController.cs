namespace WorldMap
{
    public class SettingPopupController : NGUIPopupController
    {
        public override void Open()
        {
            base.Open();
            BasicOpen();
        }

        public override void Close()
        {
            base.Close();
            BasicClose();
        }
    }
}
