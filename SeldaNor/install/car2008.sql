if object_id('Auto_Photo_Brand') is not null drop table Auto_Photo_Brand
GO
if object_id('Auto_User_Role') is not null drop table Auto_User_Role
GO
if object_id('Auto_ip') is not null drop table Auto_ip
GO
if object_id('Auto_zulin_price') is not null drop table Auto_zulin_price
GO

CREATE TABLE [dbo].[Auto_2car](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Car_ID] int NOT NULL,
	[User_ID] int NOT NULL,
	[Cover_Pic] nvarchar(max) NULL,
	[Price] float NOT NULL,
	[Title] nvarchar(max) NULL,
	[Html_Path] nvarchar(max) NULL,
	[Che_Pai_Area] nvarchar(max) NULL,
	[Che_Pai_Date] datetime NOT NULL,
	[Car_Pai_Liang] int NOT NULL,
	[Car_Bian_Su] int NOT NULL,
	[Car_Color] int NOT NULL,
	[Car_Distance] float NOT NULL,
	[If_Bao_Yang] bit NOT NULL,
	[Car_Qulity_ID] int NOT NULL,
	[Car_describe] nvarchar(max) NULL,
	[Car_oil] int NOT NULL,
	[Connect_Person] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[QQ] nvarchar(max) NULL,
	[Car_Body] int NOT NULL,
	[If_ok] bit NOT NULL,
	[Create_Date] datetime NOT NULL,
	[If_Post] bit NOT NULL,
	[Views] int NOT NULL,
	[Car_Desk] int NOT NULL,
	[Car_Seat] int NOT NULL,
	[Pic] nvarchar(max) NULL,
	[If_Company] bit NOT NULL,
	[If_attestation] bit NOT NULL,
	[If_Pin_Gu] bit NOT NULL,
	[Pin_Gu_Price] float NOT NULL,
	[Auto_Valer_ID] int NOT NULL,
	[Sex] bit NOT NULL,
	[Password] nvarchar(max) NULL,
	[Address] nvarchar(max) NULL,
	[Jianzhu] nvarchar(max) NULL,
	[Brand_Pid] int NOT NULL,
	[Brand_ID] int NOT NULL,
	[If_Company_Top] bit NOT NULL,
	[If_Top] bit NOT NULL,
	[Begin_Time] datetime NOT NULL,
	[End_Time] datetime NOT NULL,
	[If_Good] bit NOT NULL,
	[If_Pics] bit NOT NULL,
	[Pin_Gu_State] bit NOT NULL,
	[Person_Type] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_2car] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_2car_Buy](
	[Buy_ID] int IDENTITY(1,1) NOT NULL,
	[User_ID] int NOT NULL,
	[Title] nvarchar(max) NULL,
	[Brand_ID] int NOT NULL,
	[Area_ID] nvarchar(max) NULL,
	[Price] nvarchar(max) NULL,
	[Person_Name] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[Memo] nvarchar(max) NULL,
	[Days] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[End_Time] datetime NOT NULL,
	[If_Post] bit NOT NULL,
	[Views] int NOT NULL,
 CONSTRAINT [PK_Auto_2car_Buy] PRIMARY KEY CLUSTERED ([Buy_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_About](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Page_About] nvarchar(max) NULL,
	[Page_Advertising] nvarchar(max) NULL,
	[Page_Contact] nvarchar(max) NULL,
	[Page_Certificates] nvarchar(max) NULL,
	[Page_Copyright] nvarchar(max) NULL,
	[Page_Huoban] nvarchar(max) NULL,
	[Page_Jobs] nvarchar(max) NULL,
	[Page_Joinus] nvarchar(max) NULL,
	[Page_Payment] nvarchar(max) NULL,
	[Page_SiteMaps] nvarchar(max) NULL,
	[Page_Terms] nvarchar(max) NULL,
	[Page_Service] nvarchar(max) NULL,
	[Page_BM_huodong] nvarchar(max) NULL,
	[Page_BM_tishi] nvarchar(max) NULL,
	[Page_BM_wenti] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_About] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Advertising](
	[ID] int IDENTITY(1,1) NOT NULL,
	[home_Advertising1] nvarchar(max) NULL,
	[home_Advertising2] nvarchar(max) NULL,
	[home_Advertising3] nvarchar(max) NULL,
	[home_Advertising4] nvarchar(max) NULL,
	[home_Advertising5] nvarchar(max) NULL,
	[home_Advertising6] nvarchar(max) NULL,
	[home_Advertising7] nvarchar(max) NULL,
	[home_Advertising8] nvarchar(max) NULL,
	[home_Advertising9] nvarchar(max) NULL,
	[home_Advertising10] nvarchar(max) NULL,
	[car_Advertising1] nvarchar(max) NULL,
	[car_Advertising2] nvarchar(max) NULL,
	[car_Advertising3] nvarchar(max) NULL,
	[news_Advertising1] nvarchar(max) NULL,
	[news_Advertising2] nvarchar(max) NULL,
	[news_Advertising3] nvarchar(max) NULL,
	[news_Advertising4] nvarchar(max) NULL,
	[car2_Advertising1] nvarchar(max) NULL,
	[car2_Advertising2] nvarchar(max) NULL,
	[photo_Advertising1] nvarchar(max) NULL,
	[all_Advertising1] nvarchar(max) NULL,
	[tg_Advertising1] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Advertising] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_An_Quan](
	[Car_ID] int NOT NULL,
	[驾驶座安全气囊] nvarchar(max) NULL,
	[副驾驶安全气囊] nvarchar(max) NULL,
	[前排侧气囊] nvarchar(max) NULL,
	[后排侧气囊] nvarchar(max) NULL,
	[前排头部气囊] nvarchar(max) NULL,
	[后排头部气囊] nvarchar(max) NULL,
	[膝部气囊] nvarchar(max) NULL,
	[胎压监测装置] nvarchar(max) NULL,
	[零胎压继续行驶] nvarchar(max) NULL,
	[安全带未系提示] nvarchar(max) NULL,
	[ISOFIX儿童座椅接口] nvarchar(max) NULL,
	[发动机电子防盗] nvarchar(max) NULL,
	[车内中控锁] nvarchar(max) NULL,
	[遥控钥匙] nvarchar(max) NULL,
	[无钥匙启动系统] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_An_Quan] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Area](
	[Area_ID] nvarchar(128) NOT NULL,
	[Name] nvarchar(max) NULL,
	[City_ID] nvarchar(128) NULL,
	[If_Show] bit NOT NULL,
	[Rank] int NOT NULL,
 CONSTRAINT [PK_Auto_Area] PRIMARY KEY CLUSTERED ([Area_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Bian_Su_Xiang](
	[Car_ID] int NOT NULL,
	[简称] nvarchar(max) NULL,
	[挡位个数] nvarchar(max) NULL,
	[变速箱类型] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Bian_Su_Xiang] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Bo_Li](
	[Car_ID] int NOT NULL,
	[前电动车窗] nvarchar(max) NULL,
	[后电动车窗] nvarchar(max) NULL,
	[车窗防夹手功能] nvarchar(max) NULL,
	[防紫外线] nvarchar(max) NULL,
	[后视镜电动调节] nvarchar(max) NULL,
	[后视镜加热] nvarchar(max) NULL,
	[后视镜自动防眩目] nvarchar(max) NULL,
	[后视镜电动折叠] nvarchar(max) NULL,
	[后视镜记忆] nvarchar(max) NULL,
	[后风挡遮阳] nvarchar(max) NULL,
	[后排侧遮阳帘] nvarchar(max) NULL,
	[遮阳板化妆镜] nvarchar(max) NULL,
	[后雨刷] nvarchar(max) NULL,
	[感应雨刷] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Bo_Li] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Can_Shu](
	[Car_ID] int NOT NULL,
	[车型名称] nvarchar(max) NULL,
	[厂商指导价] float NOT NULL,
	[级别] nvarchar(max) NULL,
	[Brand_ID] int NOT NULL,
	[发动机] nvarchar(max) NULL,
	[变速箱] nvarchar(max) NULL,
	[长宽高] nvarchar(max) NULL,
	[车身结构] nvarchar(max) NULL,
	[最高车速] nvarchar(max) NULL,
	[官方加速] nvarchar(max) NULL,
	[实测加速] nvarchar(max) NULL,
	[实测制动] nvarchar(max) NULL,
	[实测油耗] nvarchar(max) NULL,
	[工信部实测油耗] nvarchar(max) NULL,
	[整车质保] nvarchar(max) NULL,
	[Year] int NOT NULL,
	[If_Make] bit NOT NULL,
	[Create_Time] datetime NOT NULL,
	[厂商] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Can_Shu] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Cao_Kong](
	[Car_ID] int NOT NULL,
	[ABS防抱死] nvarchar(max) NULL,
	[制动力分配] nvarchar(max) NULL,
	[刹车辅助] nvarchar(max) NULL,
	[牵引力控制] nvarchar(max) NULL,
	[车身稳定控制] nvarchar(max) NULL,
	[自动驻车] nvarchar(max) NULL,
	[陡坡缓降] nvarchar(max) NULL,
	[可变悬挂] nvarchar(max) NULL,
	[空气悬挂] nvarchar(max) NULL,
	[可变转向比] nvarchar(max) NULL,
	[后桥限滑差速器] nvarchar(max) NULL,
	[中央差速器锁止功能] nvarchar(max) NULL,
	[前桥限滑差速器] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Cao_Kong] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Car_Brand](
	[Brand_ID] int NOT NULL,
	[Brand_Name] nvarchar(max) NULL,
	[Brand_Pin_Yin] nvarchar(max) NULL,
	[Pid] int NOT NULL,
	[Chan_Di] int NOT NULL,
	[Url] nvarchar(max) NULL,
	[Brand_Grade] nvarchar(max) NULL,
	[Brand_Logo_Pic] nvarchar(max) NULL,
	[Brand_BBS] nvarchar(max) NULL,
	[IfMake] int NOT NULL,
	[Max_Price] float NOT NULL,
	[User_ID] int NOT NULL,
	[If_Good] int NOT NULL,
	[Min_Price] float NOT NULL,
	[Views] int NOT NULL,
	[Brand_About] nvarchar(max) NULL,
	[Brand_Type] int NOT NULL,
	[Rank] int NOT NULL,
	[Url1] nvarchar(max) NULL,
	[Url2] nvarchar(max) NULL,
	[Url3] nvarchar(max) NULL,
	[Url4] nvarchar(max) NULL,
	[Url5] nvarchar(max) NULL,
	[Brand_BBS_Js] nvarchar(max) NULL,
	[Serverce_Tel] nvarchar(max) NULL,
	[Factory_Min_Price] float NOT NULL,
	[Factory_Max_Price] float NOT NULL,
	[Photo_Count] int NOT NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Car_Brand] PRIMARY KEY CLUSTERED ([Brand_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Car_Price](
	[Price_ID] int IDENTITY(1,1) NOT NULL,
	[Car_ID] int NOT NULL,
	[Car_Price] float NOT NULL,
	[Brand_ID] int NOT NULL,
	[User_ID] int NOT NULL,
	[Price_Date] datetime NOT NULL,
	[Sale_Info] nvarchar(max) NULL,
	[If_Post] bit NOT NULL,
	[Dealer_Price] float NOT NULL,
 CONSTRAINT [PK_Auto_Car_Price] PRIMARY KEY CLUSTERED ([Price_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Car_Tg](
	[Tg_ID] int IDENTITY(1,1) NOT NULL,
	[Brand_ID] nvarchar(max) NULL,
	[User_ID] int NOT NULL,
	[Count] int NOT NULL,
	[Tg_Name] nvarchar(max) NULL,
	[Short_Name] nvarchar(max) NULL,
	[Begin_Time] datetime NOT NULL,
	[End_Time] datetime NOT NULL,
	[Tg_Main] nvarchar(max) NULL,
	[If_Post] bit NOT NULL,
	[Last_Count] int NOT NULL,
	[Tg_Create_Time] datetime NOT NULL,
	[Pic_Path] nvarchar(max) NULL,
	[Pic_Path2] nvarchar(max) NULL,
	[css] nvarchar(max) NULL,
	[Link_Url] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Car_Tg] PRIMARY KEY CLUSTERED ([Tg_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Car_Tg_BM](
	[Bao_Min_ID] int IDENTITY(1,1) NOT NULL,
	[User_ID] int NOT NULL,
	[Brand_ID] int NOT NULL,
	[Color_ID] int NOT NULL,
	[Name] nvarchar(max) NULL,
	[Sex] int NOT NULL,
	[Tel] nvarchar(max) NULL,
	[QQ] nvarchar(max) NULL,
	[Fu_Kuan_Type] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Tg_ID] int NOT NULL,
	[State] int NOT NULL,
	[Msg] nvarchar(max) NULL,
	[Work_ID] int NOT NULL,
	[Area_ID] nvarchar(max) NULL,
	[City_ID] nvarchar(max) NULL,
	[Remark] nvarchar(max) NULL,
	[If_Make] bit NOT NULL,
	[Pid] int NOT NULL,
 CONSTRAINT [PK_Auto_Car_Tg_BM] PRIMARY KEY CLUSTERED ([Bao_Min_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Che_Lun](
	[Car_ID] int NOT NULL,
	[前制动器类型] nvarchar(max) NULL,
	[后制动器类型] nvarchar(max) NULL,
	[驻车制动类型] nvarchar(max) NULL,
	[前轮胎规格] nvarchar(max) NULL,
	[后轮胎规格] nvarchar(max) NULL,
	[备胎规格] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Che_Lun] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Che_Sheng](
	[Car_ID] int NOT NULL,
	[长度] nvarchar(max) NULL,
	[宽度] nvarchar(max) NULL,
	[高度] nvarchar(max) NULL,
	[轴距] nvarchar(max) NULL,
	[前轮距] nvarchar(max) NULL,
	[后轮距] nvarchar(max) NULL,
	[最小离地间隙] nvarchar(max) NULL,
	[整备质量] nvarchar(max) NULL,
	[车身结构] nvarchar(max) NULL,
	[车门数] nvarchar(max) NULL,
	[座位数] nvarchar(max) NULL,
	[油箱容积] nvarchar(max) NULL,
	[后排车门开启方式] nvarchar(max) NULL,
	[最大载重质量] nvarchar(max) NULL,
	[行李箱容积] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Che_Sheng] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_City](
	[City_ID] nvarchar(128) NOT NULL,
	[Name] nvarchar(max) NULL,
	[Province_ID] nvarchar(128) NULL,
 CONSTRAINT [PK_Auto_City] PRIMARY KEY CLUSTERED ([City_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Class](
	[Class_ID] int IDENTITY(1,1) NOT NULL,
	[Item_Name] nvarchar(max) NULL,
	[Value] nvarchar(max) NULL,
	[Pid] int NOT NULL,
	[Type] int NOT NULL,
	[Rank] int NOT NULL,
 CONSTRAINT [PK_Auto_Class] PRIMARY KEY CLUSTERED ([Class_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Client_Info](
	[Client_ID] int IDENTITY(1,1) NOT NULL,
	[Compay_ID] int NOT NULL,
	[Name] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[Area_ID] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
	[QQ] nvarchar(max) NULL,
	[City_ID] nvarchar(max) NULL,
	[Car_ID] int NOT NULL,
	[Bei_Zhu] nvarchar(max) NULL,
	[Address] nvarchar(max) NULL,
	[Email] nvarchar(max) NULL,
	[Profession] nvarchar(max) NULL,
	[Sex] int NOT NULL,
 CONSTRAINT [PK_Auto_Client_Info] PRIMARY KEY CLUSTERED ([Client_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_HR](
	[Hr_ID] int IDENTITY(1,1) NOT NULL,
	[Hr_Name] nvarchar(max) NULL,
	[Hr_Branch] nvarchar(max) NULL,
	[Hr_Year] nvarchar(max) NULL,
	[Hr_Diploma] nvarchar(max) NULL,
	[Hr_Work] nvarchar(max) NULL,
	[Hr_No] nvarchar(max) NULL,
	[User_ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[End_Time] datetime NOT NULL,
	[Begin_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Company_HR] PRIMARY KEY CLUSTERED ([Hr_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_Info](
	[User_ID] int NOT NULL,
	[User_Pic_Path] nvarchar(max) NULL,
	[Company_Name] nvarchar(max) NULL,
	[Company_Short_Name] nvarchar(max) NULL,
	[Brand] nvarchar(max) NULL,
	[Address] nvarchar(max) NULL,
	[Xiao_Shou_Tel] nvarchar(max) NULL,
	[Shou_Hou_Tel] nvarchar(max) NULL,
	[Company_Memo] nvarchar(max) NULL,
	[Map_x] nvarchar(max) NULL,
	[Map_y] nvarchar(max) NULL,
	[Pic_Url1] nvarchar(max) NULL,
	[Pic_Url1_Path] nvarchar(max) NULL,
	[Pic_Url2] nvarchar(max) NULL,
	[Pic_Url2_Path] nvarchar(max) NULL,
	[Pic_Url3] nvarchar(max) NULL,
	[Pic_Url3_Path] nvarchar(max) NULL,
	[Pic_Url4] nvarchar(max) NULL,
	[Pic_Url4_Path] nvarchar(max) NULL,
	[Pic_Url5] nvarchar(max) NULL,
	[Pic_Url5_Path] nvarchar(max) NULL,
	[Title] nvarchar(max) NULL,
	[META_Keywords] nvarchar(max) NULL,
	[META_Description] nvarchar(max) NULL,
	[Views] int NOT NULL,
	[Vip_Begin_Time] datetime NOT NULL,
	[Vip_End_Time] datetime NOT NULL,
	[Theme_ID] int NOT NULL,
	[If_400] bit NOT NULL,
	[Tel_400_1] nvarchar(max) NULL,
	[Tel_400_2] nvarchar(max) NULL,
	[EnterNO_400] nvarchar(max) NULL,
	[Message_Count] int NOT NULL,
	[If_Top] bit NOT NULL,
	[Top_Begin_Time] datetime NOT NULL,
	[Top_End_Time] datetime NOT NULL,
	[Company_Check] bit NOT NULL,
	[Tel_Check] bit NOT NULL,
	[Hr_Tel] nvarchar(max) NULL,
	[Hr_Email] nvarchar(max) NULL,
	[Hr_Person] nvarchar(max) NULL,
	[Car] nvarchar(max) NULL,
	[Icp] nvarchar(max) NULL,
	[Logo] nvarchar(max) NULL,
	[Wei_Bo] nvarchar(max) NULL,
	[Top_Dns] nvarchar(max) NULL,
	[Erji_Dns] nvarchar(max) NULL,
	[If_Open] bit NOT NULL,
 CONSTRAINT [PK_Auto_Company_Info] PRIMARY KEY CLUSTERED ([User_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_Message](
	[Message_ID] int IDENTITY(1,1) NOT NULL,
	[Title] nvarchar(max) NULL,
	[Reply] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
	[Reply_Time] datetime NOT NULL,
	[User_ID] int NOT NULL,
	[Company_ID] int NOT NULL,
	[Brand_ID] int NOT NULL,
	[If_Ok] bit NOT NULL,
	[IP] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[User_Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Company_Message] PRIMARY KEY CLUSTERED ([Message_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_Pic](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Pic_Che_Xing] nvarchar(max) NULL,
	[User_ID] int NOT NULL,
	[Pic_Zi_Xun] nvarchar(max) NULL,
	[Pic_Zi_Xun_X_I] nvarchar(max) NULL,
	[Pic_Xun_Jia] nvarchar(max) NULL,
	[Pic_Contect] nvarchar(max) NULL,
	[Pic_Zhao_Pin] nvarchar(max) NULL,
	[Pic_Driver] nvarchar(max) NULL,
	[Pic_Message] nvarchar(max) NULL,
	[Pic_About] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Company_Pic] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_View](
	[View_ID] int IDENTITY(1,1) NOT NULL,
	[Company_ID] int NOT NULL,
	[Views] int NOT NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Company_View] PRIMARY KEY CLUSTERED ([View_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Company_Worker](
	[Worker_ID] int IDENTITY(1,1) NOT NULL,
	[Worker_Name] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[Name] nvarchar(max) NULL,
	[Pic_Path] nvarchar(max) NULL,
	[Company_ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[If_Good] bit NOT NULL,
 CONSTRAINT [PK_Auto_Company_Worker] PRIMARY KEY CLUSTERED ([Worker_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Controller_Action](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(max) NULL,
	[Is_Controller] bit NOT NULL,
	[Is_Allowed_None_Roles] bit NOT NULL,
	[Is_Allowed_All_Roles] bit NOT NULL,
	[Controller_Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Controller_Action] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Controller_Action_Role](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Is_Allowed] bit NOT NULL,
	[Role_ID] int NOT NULL,
	[Controller_Action_ID] int NOT NULL,
 CONSTRAINT [PK_Auto_Controller_Action_Role] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Coupon](
	[Coupon_ID] int IDENTITY(1,1) NOT NULL,
	[Coupon_Name] nvarchar(max) NULL,
	[Coupon_Money] nvarchar(max) NULL,
	[Compay_ID] nvarchar(max) NULL,
	[Begin_Time] datetime NOT NULL,
	[End_Time] datetime NOT NULL,
	[Count] int NOT NULL,
	[If_Good] bit NOT NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Coupon] PRIMARY KEY CLUSTERED ([Coupon_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Deng_Guang](
	[Car_ID] int NOT NULL,
	[氙气大灯] nvarchar(max) NULL,
	[LED大灯] nvarchar(max) NULL,
	[日间行车灯] nvarchar(max) NULL,
	[自动头灯] nvarchar(max) NULL,
	[转向头灯] nvarchar(max) NULL,
	[前雾灯] nvarchar(max) NULL,
	[大灯高度可调] nvarchar(max) NULL,
	[大灯清洗装置] nvarchar(max) NULL,
	[车内氛围灯] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Deng_Guang] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Di_Pan](
	[Car_ID] int NOT NULL,
	[驱动方式] nvarchar(max) NULL,
	[前悬挂类型] nvarchar(max) NULL,
	[后悬挂类型] nvarchar(max) NULL,
	[助力类型] nvarchar(max) NULL,
	[车体结构] nvarchar(max) NULL,
	[四驱形式] nvarchar(max) NULL,
	[中央差速器结构] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Di_Pan] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Dian_Dong_Ji](
	[Car_ID] int NOT NULL,
	[电动机最大功率] nvarchar(max) NULL,
	[电动机最大扭矩] nvarchar(max) NULL,
	[电池支持最高续航里程] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Dian_Dong_Ji] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Driver](
	[Driver_ID] int IDENTITY(1,1) NOT NULL,
	[Company_ID] int NOT NULL,
	[Car_ID] int NOT NULL,
	[Name] nvarchar(max) NULL,
	[User_ID] int NOT NULL,
	[Tel] nvarchar(max) NULL,
	[Driver_Time] nvarchar(max) NULL,
	[Message] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
	[State] int NOT NULL,
	[Remake] nvarchar(max) NULL,
	[Sex] int NOT NULL,
	[Worker_ID] int NOT NULL,
	[City_ID] nvarchar(max) NULL,
	[Area_ID] nvarchar(max) NULL,
	[If_Make] bit NOT NULL,
	[Pid] int NOT NULL,
 CONSTRAINT [PK_Auto_Driver] PRIMARY KEY CLUSTERED ([Driver_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Duo_Mei_Ti](
	[Car_ID] int NOT NULL,
	[GPS导航系统] nvarchar(max) NULL,
	[定位互动服务] nvarchar(max) NULL,
	[中控台彩色大屏] nvarchar(max) NULL,
	[人机交互系统] nvarchar(max) NULL,
	[内置硬盘] nvarchar(max) NULL,
	[蓝牙] nvarchar(max) NULL,
	[车载电视] nvarchar(max) NULL,
	[后排液晶屏] nvarchar(max) NULL,
	[外接音源接口] nvarchar(max) NULL,
	[CD支持] nvarchar(max) NULL,
	[扬声器数量] nvarchar(max) NULL,
	[多媒体系统] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Duo_Mei_Ti] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Fa_Dong_Ji](
	[Car_ID] int NOT NULL,
	[发动机型号] nvarchar(max) NULL,
	[排量] nvarchar(max) NULL,
	[进气形式] nvarchar(max) NULL,
	[气缸排列形式] nvarchar(max) NULL,
	[气缸数] nvarchar(max) NULL,
	[每缸气门数] nvarchar(max) NULL,
	[压缩比] nvarchar(max) NULL,
	[配气机构] nvarchar(max) NULL,
	[缸径] nvarchar(max) NULL,
	[行程] nvarchar(max) NULL,
	[最大马力] nvarchar(max) NULL,
	[最大功率] nvarchar(max) NULL,
	[最大功率转速] nvarchar(max) NULL,
	[最大扭矩] nvarchar(max) NULL,
	[最大扭矩转速] nvarchar(max) NULL,
	[发动机特有技术] nvarchar(max) NULL,
	[燃料形式] nvarchar(max) NULL,
	[燃油标号] nvarchar(max) NULL,
	[供油方式] nvarchar(max) NULL,
	[缸盖材料] nvarchar(max) NULL,
	[缸体材料] nvarchar(max) NULL,
	[环保标准] nvarchar(max) NULL,
	[Pai_Liang] float NOT NULL,
 CONSTRAINT [PK_Auto_Fa_Dong_Ji] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Friend_Link](
	[Link_ID] int IDENTITY(1,1) NOT NULL,
	[Link_Name] nvarchar(max) NULL,
	[Link_Url] nvarchar(max) NULL,
	[Rank] int NOT NULL,
	[Pid] int NOT NULL,
 CONSTRAINT [PK_Auto_Friend_Link] PRIMARY KEY CLUSTERED ([Link_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Gao_Ke_Ji](
	[Car_ID] int NOT NULL,
	[自动泊车入位] nvarchar(max) NULL,
	[并线辅助] nvarchar(max) NULL,
	[主动刹车] nvarchar(max) NULL,
	[整体主动转向系统] nvarchar(max) NULL,
	[夜视系统] nvarchar(max) NULL,
	[中控液晶屏分屏显示] nvarchar(max) NULL,
	[自适应巡航] nvarchar(max) NULL,
	[全景摄像头] nvarchar(max) NULL,
	[Color] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Gao_Ke_Ji] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_I_Tg_BM](
	[BM_ID] int IDENTITY(1,1) NOT NULL,
	[Brand_ID] int NOT NULL,
	[Pid] int NOT NULL,
	[car_name] nvarchar(max) NULL,
	[Name] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[QQ] nvarchar(max) NULL,
	[Message] nvarchar(max) NULL,
	[Price_Type] nvarchar(max) NULL,
	[Price] nvarchar(max) NULL,
	[Ti_Che_Time] nvarchar(max) NULL,
	[Area_ID] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_I_Tg_BM] PRIMARY KEY CLUSTERED ([BM_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_I_Tg_Car](
	[Tg_ID] int IDENTITY(1,1) NOT NULL,
	[Brand_ID] int NOT NULL,
	[Count] int NOT NULL,
	[Rank] int NOT NULL,
	[Pid2] int NOT NULL,
	[Pid] int NOT NULL,
 CONSTRAINT [PK_Auto_I_Tg_Car] PRIMARY KEY CLUSTERED ([Tg_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_ip](
	[ID] int IDENTITY(1,1) NOT NULL,
	[ipp] nvarchar(max) NULL,
	[user_ID] int NOT NULL,
	[create_time] datetime NOT NULL,
	[user_name] nvarchar(max) NULL,
	[city_name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_ip] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Kong_Tiao](
	[Car_ID] int NOT NULL,
	[后排独立空调] nvarchar(max) NULL,
	[后座出风口] nvarchar(max) NULL,
	[温度分区控制] nvarchar(max) NULL,
	[空气调节] nvarchar(max) NULL,
	[车载冰箱] nvarchar(max) NULL,
	[空调控制方式] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Kong_Tiao] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Login](
	[User_ID] int NOT NULL,
	[User_Name] nvarchar(max) NULL,
	[Pass_Word] nvarchar(max) NULL,
	[Last_Login_Time] datetime NOT NULL,
	[If_Vip] bit NOT NULL,
	[Area_ID] nvarchar(max) NULL,
	[User_Type] int NOT NULL,
	[Reg_Time] datetime NOT NULL,
	[If_Disable] bit NOT NULL,
	[Active_Value] int NOT NULL,
	[If_Check] bit NOT NULL,
	[If_Post] bit NOT NULL,
	[Count] int NOT NULL,
 CONSTRAINT [PK_Auto_Login] PRIMARY KEY CLUSTERED ([User_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Nei_Pei_Zhi](
	[Car_ID] int NOT NULL,
	[真皮方向盘] nvarchar(max) NULL,
	[方向盘上下调节] nvarchar(max) NULL,
	[方向盘前后调节] nvarchar(max) NULL,
	[方向盘电动调节] nvarchar(max) NULL,
	[多功能方向盘] nvarchar(max) NULL,
	[方向盘换挡] nvarchar(max) NULL,
	[定速巡航] nvarchar(max) NULL,
	[后驻车雷达] nvarchar(max) NULL,
	[倒车视频影像] nvarchar(max) NULL,
	[行车电脑显示屏] nvarchar(max) NULL,
	[HUD抬头数字显示] nvarchar(max) NULL,
	[前驻车雷达] nvarchar(max) NULL,
	[方向盘加热] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Nei_Pei_Zhi] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News](
	[News_ID] int IDENTITY(1,1) NOT NULL,
	[Item_Name_Chang] nvarchar(max) NULL,
	[Item_Name_Duan] nvarchar(max) NULL,
	[Item_Color] nvarchar(max) NULL,
	[Author_Name] nvarchar(max) NULL,
	[Source_Item] nvarchar(max) NULL,
	[Link_Url] nvarchar(max) NULL,
	[If_Post] bit NOT NULL,
	[If_Good] bit NOT NULL,
	[Views] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Pic_Path] nvarchar(max) NULL,
	[News_Class_ID] int NOT NULL,
	[Zhuan_Ti_ID] nvarchar(max) NULL,
	[City_ID] nvarchar(max) NULL,
	[Memo_Sum] nvarchar(max) NULL,
	[News_Key] nvarchar(max) NULL,
	[Link] nvarchar(max) NULL,
	[If_Link] bit NOT NULL,
	[News_type] nvarchar(max) NULL,
	[User_ID] int NOT NULL,
	[If_Gu_Ding] bit NOT NULL,
	[Rank] int NOT NULL,
	[News_Class_Pid] int NOT NULL,
	[Postion_ID] int NOT NULL DEFAULT 0,
	[News_Class_Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_News] PRIMARY KEY CLUSTERED ([News_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News_Car](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Car_ID] int NOT NULL,
	[News_ID] int NOT NULL,
	[News_Class_ID] int NOT NULL,
	[News_Class_Pid] int NOT NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_News_Car] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News_Class](
	[News_Class_ID] int IDENTITY(1,1) NOT NULL,
	[News_Class_Name] nvarchar(max) NULL,
	[News_Class_Short_Name] nvarchar(max) NULL,
	[News_Path] nvarchar(max) NULL,
	[Template_Type] nvarchar(max) NULL,
	[Title] nvarchar(max) NULL,
	[META_Keywords] nvarchar(max) NULL,
	[META_Description] nvarchar(max) NULL,
	[Pid] int NOT NULL,
	[Rank] int NOT NULL,
 CONSTRAINT [PK_Auto_News_Class] PRIMARY KEY CLUSTERED ([News_Class_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News_Company](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Company_ID] int NOT NULL,
	[News_ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_News_Company] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News_Main](
	[ID] int IDENTITY(1,1) NOT NULL,
	[News_ID] int NOT NULL,
	[News_Html] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_News_Main] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_News_Postion](
	[ID] int IDENTITY(1,1) NOT NULL,
	[News_ID] int NOT NULL,
	[Postion_ID] int NOT NULL,
 CONSTRAINT [PK_Auto_News_Postion] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Order](
	[Order_ID] int IDENTITY(1,1) NOT NULL,
	[User_ID] int NOT NULL,
	[Name] nvarchar(max) NULL,
	[Order_Time] datetime NOT NULL,
	[Tel] nvarchar(max) NULL,
	[State] int NOT NULL,
	[Company_ID] int NOT NULL,
	[Message] nvarchar(max) NULL,
	[Car_ID] int NOT NULL,
	[Remake] nvarchar(max) NULL,
	[Brand_ID] int NOT NULL,
	[Ti_Che_Time] nvarchar(max) NULL,
	[Area_ID] nvarchar(max) NULL,
	[City_ID] nvarchar(max) NULL,
	[Discount_Money] nvarchar(max) NULL,
	[Worker_ID] int NOT NULL,
	[If_Make] bit NOT NULL,
	[Sex] int NOT NULL,
	[Color_ID] int NOT NULL,
	[Payment] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Order] PRIMARY KEY CLUSTERED ([Order_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Person](
	[User_ID] int NOT NULL,
	[Sex] int NOT NULL,
	[Email] nvarchar(max) NULL,
	[Birthday] nvarchar(max) NULL,
	[Pass_Question] nvarchar(max) NULL,
	[Pass_Answer] nvarchar(max) NULL,
	[QQ] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[Is_Have_Car] bit NOT NULL,
	[Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Person] PRIMARY KEY CLUSTERED ([User_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Photo](
	[Photo_ID] int IDENTITY(1,1) NOT NULL,
	[Photo_Name] nvarchar(max) NULL,
	[Photo_Big_Path] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
	[Car_ID] int NOT NULL,
	[Postion_Type] nvarchar(max) NULL,
	[Pid] int NOT NULL,
	[Photo_Small_Path] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Photo] PRIMARY KEY CLUSTERED ([Photo_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Photo_Brand](
	[id] int IDENTITY(1,1) NOT NULL,
	[Brand_ID] nvarchar(max) NULL,
	[update_datetime] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Photo_Brand] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Position](
	[Position_ID] int IDENTITY(1,1) NOT NULL,
	[Position_Name] nvarchar(max) NULL,
	[Position_NO] int NOT NULL,
	[Is_Position] bit NOT NULL,
 CONSTRAINT [PK_Auto_Position] PRIMARY KEY CLUSTERED ([Position_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Province](
	[Province_ID] nvarchar(128) NOT NULL,
	[Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Province] PRIMARY KEY CLUSTERED ([Province_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Role](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(max) NULL,
	[Rank] int NOT NULL,
	[If_Dele] bit NOT NULL,
 CONSTRAINT [PK_Auto_Role] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Send](
	[Send_ID] int IDENTITY(1,1) NOT NULL,
	[User_ID] int NOT NULL,
	[BM_ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Remark] nvarchar(max) NULL,
	[State] int NOT NULL,
	[Work_ID] int NOT NULL,
	[If_Make] bit NOT NULL,
	[Car_ID] int NOT NULL,
	[BM_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Send] PRIMARY KEY CLUSTERED ([Send_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Special](
	[Special_ID] int IDENTITY(1,1) NOT NULL,
	[Special_Name] nvarchar(max) NULL,
	[Special_Short_Name] nvarchar(max) NULL,
	[Special_Pic] nvarchar(max) NULL,
	[Special_Head_Pic] nvarchar(max) NULL,
	[Special_Head_Word] nvarchar(max) NULL,
	[Template_ID] int NOT NULL,
	[Special_Flv_Path] nvarchar(max) NULL,
	[Company_ID] nvarchar(max) NULL,
	[Car_ID] nvarchar(max) NULL,
	[Pk_Car_ID] nvarchar(max) NULL,
	[Main_Pic] nvarchar(max) NULL,
	[Special_Title] nvarchar(max) NULL,
	[Special_META_Keywords] nvarchar(max) NULL,
	[Special_META_Description] nvarchar(max) NULL,
	[Spcial_Ad] nvarchar(max) NULL,
	[If_Good] bit NOT NULL,
	[Views] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[User_Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Special] PRIMARY KEY CLUSTERED ([Special_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Sys_Config](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Site_Domain] nvarchar(max) NULL,
	[mSite_Domain] nvarchar(max) NULL,
	[Site_Name] nvarchar(max) NULL,
	[Site_Title] nvarchar(max) NULL,
	[Site_Key_Words] nvarchar(max) NULL,
	[Site_Description] nvarchar(max) NULL,
	[Site_Copy_Right] nvarchar(max) NULL,
	[Site_Address] nvarchar(max) NULL,
	[Site_QQ] nvarchar(max) NULL,
	[Site_Tel] nvarchar(max) NULL,
	[Site_Bbs_Url] nvarchar(max) NULL,
	[Site_Stat] nvarchar(max) NULL,
	[Map_x] nvarchar(max) NULL,
	[Map_y] nvarchar(max) NULL,
	[Area_ID] nvarchar(max) NULL,
	[Site_Phone] nvarchar(max) NULL,
	[Business_Check] bit NOT NULL,
	[Person_2car_NO] int NOT NULL,
	[Vister_2car_Check] bit NOT NULL,
	[Person_2car_Check] bit NOT NULL,
	[Company_2car_Check] bit NOT NULL,
	[Email_Password] nvarchar(max) NULL,
	[If_Domain] bit NOT NULL,
	[Email_Server] nvarchar(max) NULL,
	[Email_Port] nvarchar(max) NULL,
	[Email] nvarchar(max) NULL,
	[Email_Name] nvarchar(max) NULL,
	[Pic_Size] int NOT NULL,
	[Is_Shui_Yin] bit NOT NULL,
	[Shui_Yin_Type_Wen] bit NOT NULL,
	[Shui_Yin_Text] nvarchar(max) NULL,
	[Tou_Min_Du] int NOT NULL,
	[Site_Bbs_tu_JS] nvarchar(max) NULL,
	[Site_Bbs_JS] nvarchar(max) NULL,
	[Is_SMS] bit NOT NULL,
	[SMS_Type] nvarchar(max) NULL,
	[SMS_uid] nvarchar(max) NULL,
	[SMS_pwd] nvarchar(max) NULL,
	[Is_400] bit NOT NULL,
	[Site_400] nvarchar(max) NULL,
	[uid_400] nvarchar(max) NULL,
	[pwd_400] nvarchar(max) NULL,
	[Site_Violate_Url] nvarchar(max) NULL,
	[Top7_2car] int NOT NULL,
	[Top15_2car] int NOT NULL,
	[Check_2car] int NOT NULL,
	[Site_ershou_QQ] nvarchar(max) NULL,
	[Site_ershou_Tel] nvarchar(max) NULL,
	[Site_ershou_Brand] nvarchar(max) NULL,
	[Site_ershou_Brand_ID] nvarchar(max) NULL,
	[QQ_qun] nvarchar(max) NULL,
	[QQ_cyh] nvarchar(max) NULL,
	[Auto_photo_Check] bit NOT NULL,
	[WEBID_800] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Sys_Config] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Sys_Feedback](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Contents] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_Sys_Feedback] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Sys_Wei_Bo](
	[ID] int IDENTITY(1,1) NOT NULL,
	[Wei_Hang_Qing] nvarchar(max) NULL,
	[Wei_Zi_Xun] nvarchar(max) NULL,
	[Guan_Zhu] nvarchar(max) NULL,
	[Disuss] nvarchar(max) NULL,
	[share] nvarchar(max) NULL,
	[share_right] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Sys_Wei_Bo] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Teacher](
	[Teacher_ID] int NOT NULL,
	[User_Name] nvarchar(max) NULL,
	[Pass_Word] nvarchar(max) NULL,
	[Company_ID] int NOT NULL,
	[Tel] nvarchar(max) NULL,
	[Year] int NOT NULL,
	[If_Post] bit NOT NULL,
	[Area_ID] nvarchar(max) NULL,
	[Create_Time] datetime NOT NULL,
	[Name] nvarchar(max) NULL,
	[Pic_path] nvarchar(max) NULL,
	[Last_Time] datetime NOT NULL,
	[Views] int NOT NULL,
	[Email] nvarchar(max) NULL,
	[If_Good] bit NOT NULL,
 CONSTRAINT [PK_Auto_Teacher] PRIMARY KEY CLUSTERED ([Teacher_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Template_Special](
	[Template_ID] int IDENTITY(1,1) NOT NULL,
	[Template_Name] nvarchar(max) NULL,
	[Template_Path] nvarchar(max) NULL,
	[Class_ID] int NOT NULL,
	[Rank] int NOT NULL,
 CONSTRAINT [PK_Auto_Template_Special] PRIMARY KEY CLUSTERED ([Template_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_User](
	[User_ID] int IDENTITY(1,1) NOT NULL,
	[User_Name] nvarchar(max) NULL,
	[Pass_Word] nvarchar(max) NULL,
	[Last_IP] nvarchar(max) NULL,
	[Last_Time] datetime NOT NULL,
	[Login_Count] int NOT NULL,
	[Rank] int NOT NULL,
	[If_Dele] bit NOT NULL,
	[Role_ID] int NOT NULL,
 CONSTRAINT [PK_Auto_User] PRIMARY KEY CLUSTERED ([User_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_User_Company_Theme](
	[Theme_ID] int IDENTITY(1,1) NOT NULL,
	[Theme_Name] nvarchar(max) NULL,
	[Theme_Path] nvarchar(max) NULL,
	[Rank] int NOT NULL,
	[Pid] int NOT NULL,
	[Type] int NOT NULL,
 CONSTRAINT [PK_Auto_User_Company_Theme] PRIMARY KEY CLUSTERED ([Theme_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_User_Role](
	[ID] int IDENTITY(1,1) NOT NULL,
	[User_ID] int NOT NULL,
	[Role_ID] int NOT NULL,
 CONSTRAINT [PK_Auto_User_Role] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Valuer](
	[Auto_Valer_ID] int IDENTITY(1,1) NOT NULL,
	[Tel] nvarchar(max) NULL,
	[Company_ID] int NOT NULL,
	[Rank] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Name] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Valuer] PRIMARY KEY CLUSTERED ([Auto_Valer_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Wai_Pei_Zhi](
	[Car_ID] int NOT NULL,
	[电动天窗] nvarchar(max) NULL,
	[全景天窗] nvarchar(max) NULL,
	[运动外观套件] nvarchar(max) NULL,
	[铝合金轮毂] nvarchar(max) NULL,
	[电动吸合门] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Wai_Pei_Zhi] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Xue_Che_BM](
	[Bao_Min_ID] int IDENTITY(1,1) NOT NULL,
	[Price_ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[User_ID] int NOT NULL,
	[User_Name] nvarchar(max) NULL,
	[Tel] nvarchar(max) NULL,
	[QQ] nvarchar(max) NULL,
	[State] int NOT NULL,
	[Message] nvarchar(max) NULL,
	[Teacher_ID] int NOT NULL,
	[Remake] nvarchar(max) NULL,
	[title] nvarchar(max) NULL,
	[price] int NOT NULL,
	[price_type] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Xue_Che_BM] PRIMARY KEY CLUSTERED ([Bao_Min_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Xue_Che_Price](
	[Price_ID] int IDENTITY(1,1) NOT NULL,
	[Company_ID] int NOT NULL,
	[Class_ID] int NOT NULL,
	[Price] int NOT NULL,
	[Views] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Area_ID] nvarchar(max) NULL,
	[Title] nvarchar(max) NULL,
	[End_Time] datetime NOT NULL,
	[Count] int NOT NULL,
	[If_Good] bit NOT NULL,
	[Teacher_ID] int NOT NULL,
	[If_Top] bit NOT NULL,
	[If_Post] bit NOT NULL,
	[Memo] nvarchar(max) NULL,
	[Vip_Begin_Time] datetime NOT NULL,
	[Vip_End_Time] datetime NOT NULL,
	[price_type] nvarchar(max) NULL,
	[pic_path] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Xue_Che_Price] PRIMARY KEY CLUSTERED ([Price_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_zulin_price](
	[zulin_ID] int IDENTITY(1,1) NOT NULL,
	[day_price] float NOT NULL,
	[company_ID] int NOT NULL,
	[pid] int NOT NULL,
	[brand_ID] int NOT NULL,
	[create_time] datetime NOT NULL,
	[brand_name] nvarchar(max) NULL,
	[week_price] float NOT NULL,
	[month_price] float NOT NULL,
	[yajing] float NOT NULL,
	[baoxianfei] float NOT NULL,
	[if_top] int NOT NULL,
	[pic_path] nvarchar(max) NULL,
	[company_name] nvarchar(max) NULL,
	[tel] nvarchar(max) NULL,
	[top_end_time] datetime NOT NULL,
 CONSTRAINT [PK_Auto_zulin_price] PRIMARY KEY CLUSTERED ([zulin_ID] ASC)
)
GO

CREATE TABLE [dbo].[Auto_Zuo_Yi](
	[Car_ID] int NOT NULL,
	[真皮] nvarchar(max) NULL,
	[运动座椅] nvarchar(max) NULL,
	[座椅高低调节] nvarchar(max) NULL,
	[腰部支撑调节] nvarchar(max) NULL,
	[肩部支撑调节] nvarchar(max) NULL,
	[副驾驶座电动调节] nvarchar(max) NULL,
	[第二排靠背角度调节] nvarchar(max) NULL,
	[第二排座椅移动] nvarchar(max) NULL,
	[后排座椅电动调节] nvarchar(max) NULL,
	[电动座椅记忆] nvarchar(max) NULL,
	[前排座椅加热] nvarchar(max) NULL,
	[后排座椅加热] nvarchar(max) NULL,
	[前排座椅通风] nvarchar(max) NULL,
	[前排座椅按摩] nvarchar(max) NULL,
	[第三排座椅] nvarchar(max) NULL,
	[前座中央扶手] nvarchar(max) NULL,
	[后座中央扶手] nvarchar(max) NULL,
	[后排杯架] nvarchar(max) NULL,
	[电动后备厢] nvarchar(max) NULL,
	[主驾驶座电动调节] nvarchar(max) NULL,
	[后排座椅通风] nvarchar(max) NULL,
	[后排座椅按摩] nvarchar(max) NULL,
	[后排座椅放倒方式] nvarchar(max) NULL,
 CONSTRAINT [PK_Auto_Zuo_Yi] PRIMARY KEY CLUSTERED ([Car_ID] ASC)
)
GO

CREATE TABLE [dbo].[Cai_Ji_Brand](
	[ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Cai_Type] nvarchar(max) NULL,
	[Brand_ID] int NOT NULL,
	[If_execute] bit NOT NULL,
 CONSTRAINT [PK_Cai_Ji_Brand] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Cai_Ji_Car](
	[ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Cai_Type] nvarchar(max) NULL,
	[Car_ID] int NOT NULL,
	[If_execute] bit NOT NULL,
 CONSTRAINT [PK_Cai_Ji_Car] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[Cai_Ji_Photo](
	[ID] int NOT NULL,
	[Create_Time] datetime NOT NULL,
	[Cai_Type] nvarchar(max) NULL,
	[Photo_ID] int NOT NULL,
	[If_execute] bit NOT NULL,
 CONSTRAINT [PK_Cai_Ji_Photo] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

SET IDENTITY_INSERT [dbo].[Auto_Sys_Config] ON
INSERT INTO [dbo].[Auto_Sys_Config] ([ID], [Site_Domain], [mSite_Domain], [Site_Name], [Site_Title], [Site_Key_Words], [Site_Description], [Site_Copy_Right], [Site_Address], [Site_QQ], [Site_Tel], [Site_Bbs_Url], [Site_Stat], [Map_x], [Map_y], [Area_ID], [Site_Phone], [Business_Check], [Person_2car_NO], [Vister_2car_Check], [Person_2car_Check], [Company_2car_Check], [Email_Password], [If_Domain], [Email_Server], [Email_Port], [Email], [Email_Name], [Pic_Size], [Is_Shui_Yin], [Shui_Yin_Type_Wen], [Shui_Yin_Text], [Tou_Min_Du], [Site_Bbs_tu_JS], [Site_Bbs_JS], [Is_SMS], [SMS_Type], [SMS_uid], [SMS_pwd], [Is_400], [Site_400], [uid_400], [pwd_400], [Site_Violate_Url], [Top7_2car], [Top15_2car], [Check_2car], [Site_ershou_QQ], [Site_ershou_Tel], [Site_ershou_Brand], [Site_ershou_Brand_ID], [QQ_qun], [QQ_cyh], [Auto_photo_Check], [WEBID_800])
VALUES (1, N'http://localhost', N'', N'汽车网', N'汽车网', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'330203', N'', 0, 10, 0, 0, 0, N'', 0, N'', N'', N'', N'', 500, 0, 0, N'', 50, N'', N'', 0, N'', N'', N'', 0, N'', N'', N'', N'', 7, 15, 0, N'', N'', N'', N'', N'', N'', 0, N'')
SET IDENTITY_INSERT [dbo].[Auto_Sys_Config] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Role] ON
INSERT INTO [dbo].[Auto_Role] ([ID], [Name], [Rank], [If_Dele]) VALUES (1, N'超级管理员', 0, 0)
SET IDENTITY_INSERT [dbo].[Auto_Role] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_About] ON
INSERT INTO [dbo].[Auto_About] ([ID], [Page_About], [Page_Advertising], [Page_Contact], [Page_Certificates], [Page_Copyright], [Page_Huoban], [Page_Jobs], [Page_Joinus], [Page_Payment], [Page_SiteMaps], [Page_Terms], [Page_Service], [Page_BM_huodong], [Page_BM_tishi], [Page_BM_wenti]) VALUES (1, N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'')
SET IDENTITY_INSERT [dbo].[Auto_About] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Sys_Wei_Bo] ON
INSERT INTO [dbo].[Auto_Sys_Wei_Bo] ([ID], [Wei_Hang_Qing], [Wei_Zi_Xun], [Guan_Zhu], [Disuss], [share], [share_right]) VALUES (1, N'', N'', N'', N'', N'', N'')
SET IDENTITY_INSERT [dbo].[Auto_Sys_Wei_Bo] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Advertising] ON
INSERT INTO [dbo].[Auto_Advertising] ([ID], [home_Advertising1], [news_Advertising1], [news_Advertising2], [news_Advertising3], [news_Advertising4], [all_Advertising1]) VALUES (1, N'', N'', N'', N'', N'', N'')
SET IDENTITY_INSERT [dbo].[Auto_Advertising] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Class] ON
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (1, N'友情链接', N'', 0, 0, 1)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (2, N'友情链接', N'', 1, 0, 1)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (3, N'合作伙伴', N'', 1, 0, 2)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (4, N'商业分类', N'', 0, 0, 2)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (5, N'4S店', N'', 4, 0, 1)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (6, N'综合汽车经销店', N'', 4, 0, 2)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (7, N'二手车', N'', 4, 0, 3)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (8, N'驾校', N'', 4, 0, 4)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (9, N'租赁', N'', 4, 0, 5)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (10, N'装潢美容', N'', 4, 0, 6)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (11, N'保险', N'', 4, 0, 7)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (12, N'汽车俱乐部', N'', 4, 0, 8)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (13, N'汽车维修', N'', 4, 0, 9)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (14, N'教练', N'', 4, 0, 10)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (18, N'来源', N'', 0, 0, 3)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (19, N'作者', N'', 0, 0, 4)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (24, N'颜色', N'', 0, 0, 5)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (25, N'变速箱', N'', 0, 0, 6)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (30, N'课程分类', N'', 0, 0, 7)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (34, N'排量', N'', 0, 0, 8)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (57, N'漆面情况', N'', 0, 0, 9)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (62, N'车身损伤情况', N'', 0, 0, 10)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (66, N'仪表台情况', N'', 0, 0, 11)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (69, N'座椅使用情况', N'', 0, 0, 12)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (75, N'年份', N'', 0, 0, 13)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (94, N'主题特刊', N'', 0, 0, 14)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (95, N'新车', N'95', 94, 0, 1)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (96, N'企业', N'96', 94, 0, 2)
INSERT INTO [dbo].[Auto_Class] ([Class_ID], [Item_Name], [Value], [Pid], [Type], [Rank]) VALUES (97, N'车展', N'97', 94, 0, 3)
SET IDENTITY_INSERT [dbo].[Auto_Class] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_News_Class] ON
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (10, N'图片', N'图片', N'tupian', N'photo', N'', N'', N'', 0, 4)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (12, N'视频', N'视频', N'video', N'video', N'', N'', N'', 0, 5)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (14, N'企业发布栏目', N'企业发布栏目', N'company', N'article', N'', N'', N'', 0, 6)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (16, N'促销动态', N'促销动态', N'cuxiao', N'article', N'', N'', N'', 14, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (7, N'厂商', N'厂商', N'changshang', N'article', N'', N'', N'', 1, 2)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (8, N'车坛资讯', N'车坛资讯', N'chetan', N'article', N'', N'', N'', 1, 3)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (11, N'香车美女', N'香车美女', N'meinv', N'photo', N'', N'', N'', 10, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (15, N'最新动态', N'最新动态', N'dongtai', N'article', N'', N'', N'', 14, 0)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (19, N'商家活动', N'商家活动', N'huodong', N'article', N'', N'', N'', 14, 2)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (22, N'用车', N'用车', N'yongche', N'article', N'', N'', N'', 0, 3)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (23, N'行情', N'行情', N'hangqing', N'article', N'', N'', N'', 1, 4)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (24, N'车市', N'车市', N'cheshi', N'article', N'', N'', N'', 1, 5)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (26, N'经营访谈', N'经营访谈', N'fangtan', N'article', N'', N'', N'', 1, 6)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (27, N'到店', N'到店', N'daodian', N'article', N'', N'', N'', 1, 7)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (28, N'实拍', N'实拍', N'shipai', N'article', N'', N'', N'', 1, 8)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (29, N'导购', N'导购', N'daogou', N'article', N'', N'', N'', 1, 9)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (30, N'试驾', N'试驾', N'shijia', N'article', N'', N'', N'', 1, 10)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (31, N'评测', N'评测', N'pingce', N'article', N'', N'', N'', 1, 11)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (32, N'新车', N'新车', N'xinche', N'article', N'', N'', N'', 1, 12)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (41, N'用车养车', N'用车养车', N'yangche', N'article', N'', N'', N'', 22, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (42, N'汽车改装', N'汽车改装', N'gaizhuang', N'article', N'', N'', N'', 22, 2)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (43, N'车主学堂', N'车主学堂', N'xuetang', N'article', N'', N'', N'', 22, 3)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (45, N'理赔指南', N'理赔指南', N'lipei', N'article', N'', N'', N'', 22, 4)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (57, N'团购', N'团购', N'tuangou', N'article', N'', N'', N'', 1, 13)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (63, N'论坛热帖', N'论坛热帖', N'retie', N'article', N'', N'', N'', 65, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (64, N'自驾游', N'自驾游', N'zijiayou', N'article', N'', N'', N'', 65, 2)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (65, N'车论坛', N'车论坛', N'bbs', N'article', N'', N'', N'', 0, 7)
SET IDENTITY_INSERT [dbo].[Auto_News_Class] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_User_Company_Theme] ON
INSERT INTO [dbo].[Auto_User_Company_Theme] ([Theme_ID], [Theme_Name], [Theme_Path], [Rank], [Pid], [Type]) VALUES (4, N'车商', N'~/theme/dealer/css/style.css', 1, 4, 0)
SET IDENTITY_INSERT [dbo].[Auto_User_Company_Theme] OFF
GO

INSERT INTO [dbo].[Auto_Province] ([Province_ID], [Name]) VALUES (N'330000', N'浙江省')
INSERT INTO [dbo].[Auto_City] ([City_ID], [Name], [Province_ID]) VALUES (N'330200', N'宁波市', N'330000')
INSERT INTO [dbo].[Auto_Area] ([Area_ID], [Name], [City_ID], [If_Show], [Rank]) VALUES (N'330203', N'海曙区', N'330200', 1, 1)
INSERT INTO [dbo].[Auto_Area] ([Area_ID], [Name], [City_ID], [If_Show], [Rank]) VALUES (N'330205', N'江北区', N'330200', 1, 2)
GO

SET IDENTITY_INSERT [dbo].[Auto_News_Class] ON
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (1, N'新闻', N'新闻', N'news', N'article', N'', N'', N'', 0, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (2, N'行情', N'行情', N'hangqing', N'article', N'', N'', N'', 1, 1)
INSERT INTO [dbo].[Auto_News_Class] ([News_Class_ID], [News_Class_Name], [News_Class_Short_Name], [News_Path], [Template_Type], [Title], [META_Keywords], [META_Description], [Pid], [Rank]) VALUES (3, N'视频', N'视频', N'video', N'video', N'', N'', N'', 0, 2)
SET IDENTITY_INSERT [dbo].[Auto_News_Class] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] ON
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (1, N'Admin', 1, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (2, N'News_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (3, N'News_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (4, N'News_Class_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (5, N'News_Class_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (6, N'News_Class_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (7, N'News_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (8, N'News_Photo_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (9, N'News_Photo_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (10, N'News_Photo_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (11, N'News_Position_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (12, N'News_Position_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (13, N'News_Position_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (14, N'News_Position_Data_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (15, N'Select_Special_First', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (16, N'News_Special_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (17, N'News_Video_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (18, N'News_Video_Admin', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (19, N'News_Video_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (20, N'Main', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (22, N'Page_About', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (23, N'Page_Advertising', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (24, N'Page_Contact', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (25, N'Page_Certificates', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (26, N'Page_Copyright', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (27, N'Page_Huoban', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (28, N'Page_Jobs', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (29, N'Page_Joinus', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (30, N'Page_Payment', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (31, N'Page_SiteMaps', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (32, N'Page_Terms', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (33, N'Sys_AdminRole_Add', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (34, N'Sys_AdminRole_Edit', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (35, N'Sys_AdminRole_Admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (36, N'Sys_Dictionary_add', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (37, N'Sys_Dictionary_admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (38, N'Sys_Dictionary_Edit', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (39, N'Sys_Dictionary_Child_add', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (40, N'Sys_Friendlink_add', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (41, N'Sys_Friendlink_admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (42, N'Sys_Friendlink_edit', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (43, N'Sys_Weibo', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (44, N'SysConfig', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (45, N'Car_admin', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (46, N'Car_Model_edit', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (47, N'Car_Brand_edit', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (48, N'Dealer_CarDriver_Admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (49, N'Dealer_CarOrder_Admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (50, N'Dealer_CarPrice_Add', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (51, N'Dealer_CarPrice_Admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (52, N'Dealer_Client_Admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (53, N'Dealer_Coupon_Add', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (54, N'Dealer_Coupon_Admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (55, N'Ask_Admin', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (56, N'Car_2Buy_Add', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (57, N'Car_2Buy_Admin', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (58, N'Car_2Buy_Edit', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (59, N'Car_PingGu_Admin', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (60, N'Car_PinGu_Admin', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (61, N'Car_PinGu_Add', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (62, N'Car_PinGu_Edit', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (63, N'Car_Sale_Admin', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (65, N'PingguEdit', 0, 0, 0, N'Info')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (70, N'Sms_Send', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (71, N'Tuan_Add', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (72, N'Tuan_Admin', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (73, N'Tuan_Baoming_Admin', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (74, N'Tuan_Edit', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (75, N'Tuan_Usual_Add', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (76, N'Tuan_Usual_Admin', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (77, N'Tuan_Usual_Baoming_Admin', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (78, N'Tuan_Usual_Edit', 0, 0, 0, N'Tgou')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (80, N'Select_Dealer_First', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (84, N'User_Company_Add', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (85, N'User_Company_Admin', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (86, N'User_Company_Edit', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (87, N'User_Company_Theme_Add', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (88, N'User_Company_Theme_Admin', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (89, N'User_Company_Theme_Edit', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (90, N'User_Person_Admin', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (91, N'User_Teacher_Admin', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (92, N'Car_Brand_admin', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (93, N'Car_Photo_Admin', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (94, N'Car_Photo_Add', 0, 0, 0, N'MCar')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (95, N'Sys_Admin_Admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (96, N'Sys_Admin_Add', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (97, N'Sys_Admin_Edit', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (98, N'Index', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (99, N'News_Special_Company_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (100, N'News_Special_Company_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (101, N'News_Special_Exhibition_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (102, N'News_Special_Exhibition_Edit', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (103, N'News_Special_Newcar_Add', 0, 0, 0, N'News')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (104, N'Theme_News_Special_Admin', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (105, N'Theme_Special_add', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (106, N'Theme_Special_Edit', 0, 0, 0, N'User')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (107, N'sms_Config', 0, 0, 0, N'sms')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (108, N'sms_Balance', 0, 0, 0, N'sms')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (109, N'sms_Chongzhi', 0, 0, 0, N'sms')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (113, N'Dealer_News_admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (114, N'Dealer_News_Add', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (115, N'Dealer_News_Edit', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (116, N'Dealer_400_admin', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (117, N'Sys_Advertising_Admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (118, N'Sys_Area_admin', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (119, N'Sys_Data_Backup', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (120, N'Sys_Feedback', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (121, N'Html_Update', 0, 0, 0, N'Admin')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (122, N'Dealer_JobManage', 0, 0, 0, N'UDealer')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (123, N'sms_Send', 0, 0, 0, N'sms')
INSERT INTO [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (124, N'ToSql', 0, 0, 0, N'Admin')
SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] ON
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (1, 1, 1, 1)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (2, 1, 1, 2)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (3, 1, 1, 3)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (4, 1, 1, 4)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (5, 1, 1, 5)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (6, 1, 1, 6)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (7, 1, 1, 7)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (8, 1, 1, 8)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (9, 1, 1, 9)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (10, 1, 1, 10)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (11, 1, 1, 11)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (12, 1, 1, 12)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (13, 1, 1, 13)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (14, 1, 1, 14)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (15, 1, 1, 15)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (16, 1, 1, 16)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (17, 1, 1, 17)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (18, 1, 1, 18)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (19, 1, 1, 19)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (20, 1, 1, 20)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (21, 1, 1, 22)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (22, 1, 1, 23)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (23, 1, 1, 24)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (24, 1, 1, 25)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (25, 1, 1, 26)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (26, 1, 1, 27)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (27, 1, 1, 28)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (28, 1, 1, 29)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (29, 1, 1, 30)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (30, 1, 1, 31)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (31, 1, 1, 32)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (32, 1, 1, 33)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (33, 1, 1, 34)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (34, 1, 1, 35)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (35, 1, 1, 36)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (36, 1, 1, 37)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (37, 1, 1, 38)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (38, 1, 1, 39)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (39, 1, 1, 40)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (40, 1, 1, 41)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (41, 1, 1, 42)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (42, 1, 1, 43)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (43, 1, 1, 44)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (44, 1, 1, 45)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (45, 1, 1, 46)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (46, 1, 1, 47)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (47, 1, 1, 48)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (48, 1, 1, 49)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (49, 1, 1, 50)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (50, 1, 1, 51)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (51, 1, 1, 52)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (52, 1, 1, 53)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (53, 1, 1, 54)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (54, 1, 1, 55)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (55, 1, 1, 56)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (56, 1, 1, 57)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (57, 1, 1, 58)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (58, 1, 1, 59)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (59, 1, 1, 60)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (60, 1, 1, 61)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (61, 1, 1, 62)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (62, 1, 1, 63)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (63, 1, 1, 65)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (64, 1, 1, 70)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (65, 1, 1, 71)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (66, 1, 1, 72)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (67, 1, 1, 73)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (68, 1, 1, 74)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (69, 1, 1, 75)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (70, 1, 1, 76)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (71, 1, 1, 77)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (72, 1, 1, 78)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (73, 1, 1, 80)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (74, 1, 1, 84)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (75, 1, 1, 85)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (76, 1, 1, 86)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (77, 1, 1, 87)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (78, 1, 1, 88)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (79, 1, 1, 89)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (80, 1, 1, 90)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (81, 1, 1, 91)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (82, 1, 1, 92)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (83, 1, 1, 93)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (84, 1, 1, 94)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (85, 1, 1, 95)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (86, 1, 1, 96)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (87, 1, 1, 97)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (88, 1, 1, 98)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (89, 1, 1, 99)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (90, 1, 1, 100)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (91, 1, 1, 101)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (92, 1, 1, 102)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (93, 1, 1, 103)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (94, 1, 1, 104)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (95, 1, 1, 105)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (96, 1, 1, 106)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (97, 1, 1, 107)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (98, 1, 1, 108)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (99, 1, 1, 109)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (100, 1, 1, 113)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (101, 1, 1, 114)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (102, 1, 1, 115)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (103, 1, 1, 116)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (104, 1, 1, 117)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (105, 1, 1, 118)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (106, 1, 1, 119)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (107, 1, 1, 120)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (108, 1, 1, 121)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (109, 1, 1, 122)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (110, 1, 1, 123)
INSERT INTO [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (111, 1, 1, 124)
SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] OFF
GO

SET IDENTITY_INSERT [dbo].[Auto_Position] ON
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (1, N'焦点', 6, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (2, N'头条', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (3, N'头条下', 4, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (22, N'推荐车型', 30, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (23, N'视频推荐', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (39, N'用车1', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (40, N'用车2', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (41, N'车优惠焦点', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (43, N'首页推荐', 4, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (44, N'车型1', 1, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (45, N'车型2', 8, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (46, N'活动推荐', 2, 1)
INSERT INTO [dbo].[Auto_Position] ([Position_ID], [Position_Name], [Position_NO], [Is_Position]) VALUES (47, N'实拍推荐', 2, 1)
SET IDENTITY_INSERT [dbo].[Auto_Position] OFF
GO

INSERT INTO [dbo].[Auto_Car_Brand] ([Brand_ID], [Brand_Name], [Pid], [Chan_Di], [IfMake], [Max_Price], [User_ID], [If_Good], [Min_Price], [Views], [Brand_Type], [Rank], [Factory_Min_Price], [Factory_Max_Price], [Photo_Count], [Create_Time]) VALUES (1, N'品牌', 0, 0, 0, 0, 0, 0, 0, 0, -1, 0, 0, 0, 0, '2014-01-01 00:00:00')
GO
