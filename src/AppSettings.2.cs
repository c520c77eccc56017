/*
 * Holds the run settings: login credentials, phone-number format and first-digit filters, a flag
 * for keeping only customers that have a phone number, and URLs to skip when downloading. It also
 * holds three Min/Max wait pairs, one each for before a list, after a list and before a detail
 * page, all defaulting to 1 and 5. The string defaults come from calls to Module1.SERT with a
 * literal and an integer, so their values are fixed when the object is built. Username and
 * Password start empty.
 */
namespace Obsalin
{
    public class AppSettings
    {
        // 手机号格式
        public string PhoneFormat { get; set; } = global::Module1.SERT("้ːๅ้ท้", 1493024713);

        // 手机号首位
        public string FilterPhoneInitial { get; set; } = global::Module1.SERT("籌籏籂籏籆", 2144435316);

        // 登录时，用户名
        public string Username { get; set; } = "";
		
		// 登录时，密码
        public string Password { get; set; } = "";

        // 是否仅保存有手机号的客户
        public bool IsSaveOnlyHasPhone { get; set; } = true;

        // 列表前的等待时间
        public int IntervalListMin { get; set; } = 1;
		
		/// <summary>
		/// Upper bound paired with IntervalListMin; its default of 5 sits above that minimum of 1.
		/// </summary>
		public int IntervalListMax { get; set; } = 5;

        // 列表后的等待时间
        public int IntervalNextPageMin { get; set; } = 1;
		
		/// <summary>
		/// Upper bound paired with IntervalNextPageMin, with the same 1 to 5 default range.
		/// </summary>
		public int IntervalNextPageMax { get; set; } = 5;

        // 详情页前的等待时间
        public int IntervalDetailMin { get; set; } = 1;
		
		/// <summary>
		/// Upper bound paired with IntervalDetailMin, with the same 1 to 5 default range.
		/// </summary>
		public int IntervalDetailMax { get; set; } = 5;

        // 忽略下载的地址
        public string FilterUrls { get; set; } = global::Module1.SERT("ᲰᲳᲿ\u1CFC\u1CBCᲠ\u1CFFᲶᲳᲦᲳ\u1CFC\u1CBCᲷᲦᲮᲱᲠ\u1CBBᲦᲷᲽ\u1CFCᲱᲽᲿᲮᲶᲽᲧᲰᲾᲷᲱᲾ\u1CBBᲱᲹ\u1CFC\u1CBCᲷᲦᲮᲴᲳᲱᲷᲰᲽᲽᲹ\u1CFC\u1CBCᲷᲦᲮᲴᲱᲵ\u1CFFᲳᲢ\u1CBB\u1CFCᲷᲪᲢᲽ\u1CBCᲷᲳ\u1CFCᲱᲽᲿᲮᲵᲽᲽᲵᲾᲷ\u1CFFᲳ\u1CBCᲳᲾᲫᲦ\u1CBBᲱᲡ\u1CFCᲱᲽᲿᲮᲵᲽᲽᲵᲾᲷᲳᲶᲡᲷᲠᲤ\u1CBBᲱᲷᲡ\u1CFCᲱᲽᲿᲮᲵᲽᲽᲵᲾᲷᲡᲫ\u1CBCᲶ\u1CBBᲱᲳᲦ\u1CBBᲽ\u1CBC\u1CFCᲱᲽᲿᲮᲵᲽᲽᲵᲾᲷᲧᲡᲷᲠᲱᲽ\u1CBCᲦᲷ\u1CBCᲦ\u1CFCᲱᲽᲿᲮᲵᲡᲦᲳᲦ\u1CBBᲱ\u1CFCᲱᲽᲿᲮᲿᲵ\u1CBBᲶ\u1CFCᲱᲽᲿᲮᲦ\u1CBBᲹᲦᲽᲹ\u1CFCᲱᲽᲿᲮᲦᲠᲳᲱᲹ\u1CBB\u1CBCᲵ\u1CFCᲽᲾᲪ\u1CFFᲡᲦ\u1CFCᲱᲽᲿᲮᲥᲨᲠᲹᲦ\u1CFCᲱᲽᲿᲮᲵᲽ\u1CFCᲷᲠᲽ\u1CFFᲳᲶᲤᲷᲠᲦ\u1CBBᲡ\u1CBB\u1CBCᲵ\u1CFCᲱᲽᲿᲮᲵᲽ\u1CFCᲷᲠᲽ\u1CFFᲳᲶᲤᲷᲠᲦ\u1CBBᲡ\u1CBB\u1CBCᲵ\u1CFCᲱᲽᲿ\u1CFDᲷᲳᲱᲦᲠᲾ\u1CFCᲵᲽᲮ\u1CBB\u1CFCᲰ\u1CBCᲵᲢᲠᲿ\u1CFCᲱᲽᲿᲮᲰᲽ\u1CBCᲵᲳᲱᲳᲿᲡ\u1CFCᲱᲽᲿᲮᲡᲦᲳᲦ\u1CBBᲱ\u1CFCᲷᲳᲰ\u1CBBᲶᲡ\u1CFCᲱᲽᲿ", 1155669202);
    }
}
