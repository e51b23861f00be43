/*
 * Prism NotificationObject carrying an image's URL and id as strings. Each setter stores the value
 * and raises change notification for its property name, even when the value is unchanged.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace CM.Utils
{
    public class ImageParamter : NotificationObject
    {
        private string _imageUrl;

        public string ImageUrl
        {
            get { return _imageUrl; }
            set 
            { 
                _imageUrl = value;
                RaisePropertyChanged("ImageUrl");
            }
        }
        private string _imageId;

        public string ImageId
        {
            get { return _imageId; }
            set
            {
                _imageId = value;
                RaisePropertyChanged("ImageId");
            }
        }


    }
}
