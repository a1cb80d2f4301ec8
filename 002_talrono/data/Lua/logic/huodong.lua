-- The event window's script, run by HuoDongWindow.Start (LuaMGR.dofile("logic/huodong")).
-- huodong.init fills the window's pages, huodong.load shows a page's picture (gg3 is the stamina claim's
-- page), huodong.fxOK takes the day's first share (SDKRec.ShareRe). The buy buttons bg/buy1..3 call
-- buy1..buy3 through their LuaBehaviour (callLuaFunc calls the function named as the button).
huodong = {}

local pages = 3

-- each page of the scroll: the copy of the window's gg item shows that page's picture
local function page(n)
	return function(t)
		lucall.setIMG(t, "gg/gg" .. n)
	end
end

function huodong.init(t)
	local setters = {}
	for n = 1, pages do
		setters[n] = page(n)
	end
	lucall.inithd(t, setters)
end

function huodong.load(name, img)
	lucall.setIMG(img, "gg/" .. name)
end

-- one of the day's packs, once a day: paid for with its tier's recharge row (Config/dailyRecharge rechargeId1..3),
-- the pack's index as the order's attachinfo; the paid order is answered by resHuodong
local function buy(index)
	if not DataManager.canBuyHuodong[index] then
		lucall.popOKWindow("今日已购买", nil)
		return
	end
	local id = configField("Config/dailyRecharge", 1, "rechargeId" .. (index + 1))
	lucall.pay(tonumber(configField("Config/recharge", id, "money")), id, configField("Config/recharge", id, "name"), tostring(index))
end

function buy1() buy(0) end
function buy2() buy(1) end
function buy3() buy(2) end

function huodong.fxOK()
	DataManager.tadayHasShare = true
end
