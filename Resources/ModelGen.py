#!/usr/bin/env python3
# Writes the heart model that the loaders read with Resources.Load (a/ v/ ct/ cell/ ca/ psa/ psv/),
# in the layouts of LoadA, LoadV, LoadCT, LoadAP, LoadSAAV, LoadCA, LoadVSH, PsLoadASH, PsLoadVSH.
# Run by Model.targets before the build: python3 ModelGen.py <Resources folder>
#
# The model is a plain geometric heart: each tissue is a sheet of cells on an ellipsoid shell,
# each cell linked to its 8 nearest cells. Coordinates are in mm around the heart centre and are
# written in model units (MM per mm, so Global.conv 0.32 gives mm back), placed at the target of the
# AP camera. World axes: +x patient's right, +y up, +z anterior. The files hold x negated, as the
# loaders negate it again.
import heapq, math, os, sys

OUT = sys.argv[1] if len(sys.argv) > 1 else os.path.dirname(os.path.abspath(__file__))
MM = 3.125
ORIGIN = (-60.0, -24.0, 24.0)
S = 1.2          # cell spacing (mm)
K = 8            # neighbours per cell (Global.nHoodA, nHoodV)


# ---- vectors ----
def add(a, b): return (a[0]+b[0], a[1]+b[1], a[2]+b[2])
def sub(a, b): return (a[0]-b[0], a[1]-b[1], a[2]-b[2])
def mul(a, f): return (a[0]*f, a[1]*f, a[2]*f)
def dot(a, b): return a[0]*b[0]+a[1]*b[1]+a[2]*b[2]
def norm(a): return math.sqrt(dot(a, a))
def unit(a):
	n = norm(a)
	return (1.0, 0.0, 0.0) if n < 1e-9 else mul(a, 1.0/n)
def dist(a, b): return norm(sub(a, b))
def lerp(a, b, t): return add(a, mul(sub(b, a), t))


# ---- ellipsoid sheets ----
def shell(c, r, s, th0, th1):
	# Rings of cells at equal steps s along the meridian, from polar angle th0 to th1 (0 = bottom
	# pole), each ring with as many cells as fit at spacing s. Returns (pos, dir, ring, phi, th).
	pts = []
	n = 400
	req = (r[0]+r[2])/2
	arc = [0.0]
	for i in range(1, n+1):
		t = th0+(th1-th0)*i/n
		arc.append(arc[-1]+math.hypot(req*math.cos(t), r[1]*math.sin(t))*(th1-th0)/n)
	rings = max(1, int(round(arc[-1]/s)))
	j = 0
	for ri in range(rings+1):
		target = arc[-1]*ri/rings
		while j < n and arc[j+1] < target:
			j += 1
		th = th0+(th1-th0)*j/n
		rad = math.sin(th)
		m = max(1, int(round(2*math.pi*rad*req/s)))
		for k in range(m):
			ph = 2*math.pi*(k+0.5*(ri % 2))/m
			p = (c[0]+r[0]*rad*math.cos(ph), c[1]-r[1]*math.cos(th), c[2]+r[2]*rad*math.sin(ph))
			d = (-math.sin(ph), 0.0, math.cos(ph))
			pts.append((p, d, ri, ph, th))
	return pts


def inside(p, c, r):
	return ((p[0]-c[0])/r[0])**2+((p[1]-c[1])/r[1])**2+((p[2]-c[2])/r[2])**2


def onEll(c, r, ph, h):
	# Point of a lower half ellipsoid at azimuth ph and depth h (0 base, 1 apex).
	th = math.acos(h)
	return (c[0]+r[0]*math.sin(th)*math.cos(ph), c[1]-r[1]*h, c[2]+r[2]*math.sin(th)*math.sin(ph))


# ---- neighbours: grid buckets ----
class Grid:
	def __init__(self, pos, cell):
		self.pos, self.cell, self.b = pos, cell, {}
		for i, p in enumerate(pos):
			self.b.setdefault(self.key(p), []).append(i)

	def key(self, p):
		return (int(math.floor(p[0]/self.cell)), int(math.floor(p[1]/self.cell)), int(math.floor(p[2]/self.cell)))

	def near(self, q, k, ok=None, skip=-1, rmax=None):
		# The k nearest cells to q (ok filters them), growing the search until k are found.
		kx, ky, kz = self.key(q)
		found, rr = [], 0
		while True:
			for dx in range(-rr, rr+1):
				for dy in range(-rr, rr+1):
					for dz in range(-rr, rr+1):
						if max(abs(dx), abs(dy), abs(dz)) != rr:
							continue
						for i in self.b.get((kx+dx, ky+dy, kz+dz), ()):
							if i != skip and (ok is None or ok(i)):
								found.append((dist(q, self.pos[i]), i))
			found.sort()
			if len(found) >= k and found[k-1][0] <= rr*self.cell:
				break
			if rmax is not None and rr*self.cell > rmax:
				break
			if rr > 400:
				break
			rr += 1
		res = found[:k]
		if rmax is not None:
			res = [f for f in res if f[0] <= rmax]
		return [i for d, i in res]


def hoods(pos, groups, rmax):
	# 8 nearest cells of the same group within rmax, nearest first, -1 padded.
	g = Grid(pos, rmax)
	out = []
	for i, p in enumerate(pos):
		gi = groups[i]
		nb = g.near(p, K, lambda j: groups[j] == gi, i, rmax)
		out.append(nb+[-1]*(K-len(nb)))
	return out


def path(pos, hd, a, b):
	# Shortest chain of neighbour links from cell a to cell b (Dijkstra).
	best, prev, q = {a: 0.0}, {}, [(0.0, a)]
	adj = {}
	for i, row in enumerate(hd):
		for j in row:
			if j > -1:
				adj.setdefault(i, set()).add(j)
				adj.setdefault(j, set()).add(i)
	while q:
		d, i = heapq.heappop(q)
		if i == b:
			break
		if d > best.get(i, 1e18):
			continue
		for j in adj.get(i, ()):
			nd = d+dist(pos[i], pos[j])
			if nd < best.get(j, 1e18):
				best[j], prev[j] = nd, i
				heapq.heappush(q, (nd, j))
	out = [b]
	while out[-1] != a:
		out.append(prev[out[-1]])
	return out[::-1]


def nearest(pos, q, ok):
	bi, bd = -1, 1e18
	for i, p in enumerate(pos):
		if ok(i):
			d = dist(p, q)
			if d < bd:
				bi, bd = i, d
	return bi


def order(n, groupKey, pins):
	# New ids: pinned cells get their id, the others fill the free ids in group order.
	ids = [-1]*n
	used = set()
	for c, i in pins.items():
		ids[c] = i
		used.add(i)
	free = (i for i in range(n) if i not in used)
	for c in sorted(range(n), key=groupKey):
		if ids[c] < 0:
			ids[c] = next(free)
	return ids


def fmt(x, d=3):
	s = ("%."+str(d)+"f") % x
	return "0."+"0"*d if s == "-0."+"0"*d else s


def world(p):
	return add(ORIGIN, mul(p, MM))


def write(path_, header, rows):
	fn = os.path.join(OUT, path_+".txt")
	os.makedirs(os.path.dirname(fn), exist_ok=True)
	tmp = fn+".tmp"
	with open(tmp, "w", newline="\n") as f:
		if header is not None:
			f.write("%d\n" % header)
		for r in rows:
			f.write(r+"\n")
	os.replace(tmp, fn)


def hoodRows(pos, hd, ids, n):
	# Rows by new id: neighbour ids and distances (model units).
	inv = [0]*n
	for c in range(n):
		inv[ids[c]] = c
	I, D, C = [], [], []
	for i in range(n):
		c = inv[i]
		nb = hd[c]
		I.append(" ".join(str(ids[j]) if j > -1 else "-1" for j in nb))
		D.append(" ".join(fmt(dist(pos[c], pos[j])*MM) if j > -1 else "0" for j in nb))
		C.append(" ".join("1" if j > -1 else "0" for j in nb))
	return inv, I, D, C


# =====================================================================================
# VENTRICLES
LVc, LVr = (-8.0, 0.0, -6.0), (22.0, 72.0, 22.0)
RVc, RVr = (6.0, 0.0, 6.0), (25.0, 60.0, 25.0)
USE = math.atan2(RVc[2]-LVc[2], RVc[0]-LVc[0])     # azimuth of the septum on the LV
RV, LV, SE, RP, LP = range(5)

vp, vd, vreg, vh, vph, vring, vch = [], [], [], [], [], [], []
for p, d, ri, ph, th in shell(LVc, LVr, S, 0.0, math.pi/2):
	vp.append(p); vd.append(d); vring.append(ri); vph.append(ph); vh.append(math.cos(th)); vch.append(0)
	vreg.append(SE if inside(p, RVc, RVr) < 1.0 else LV)
for p, d, ri, ph, th in shell(RVc, RVr, S, 0.0, math.pi/2):
	if inside(p, LVc, LVr) > (1.0+0.7*S/LVr[0])**2:
		vp.append(p); vd.append(d); vring.append(ri); vph.append(ph); vh.append(math.cos(th)); vch.append(1)
		vreg.append(RV)
nV = len(vp)

# Purkinje: every 5th ring and 12 (LV) or 8 (RV) meridians, below the upper fifth.
vP = [False]*nV
byRing = {}
for i in range(nV):
	byRing.setdefault((vch[i], vring[i]), []).append(i)
for (ch, ri), cells in byRing.items():
	if vh[cells[0]] < 0.2 or vh[cells[0]] > 0.97:
		continue
	if ri % 5 == 0:
		for i in cells:
			vP[i] = True
	nm = 12 if ch == 0 else 8
	for m in range(nm):
		a = 2*math.pi*m/nm
		best = min(cells, key=lambda i: abs(math.remainder(vph[i]-a, 2*math.pi)))
		vP[best] = True
for i in range(nV):
	if vP[i] and vreg[i] == RV:
		vreg[i] = RP
	elif vP[i]:
		vreg[i] = LP

vhd = hoods(vp, [0]*nV, 1.9*S)

# papillary muscles: small patches (flags only)
pap = {}
for name, c, r, ph, h in (("RPM", RVc, RVr, USE+1.2, 0.6), ("LPM", LVc, LVr, USE+2.2, 0.55), ("LPM", LVc, LVr, USE-2.3, 0.55)):
	q = onEll(c, r, ph, h)
	for i in range(nV):
		if dist(vp[i], q) < 3.0 and ((name == "RPM") == (vch[i] == 1)):
			pap[i] = name

# pinned ids: pacing sites of Global (paId*)
vpin = {}
def pinV(id_, q, ok):
	c = nearest(vp, q, lambda i: i not in vpin and ok(i))
	vpin[c] = id_
isRV = lambda i: vreg[i] == RV
isLV = lambda i: vreg[i] == LV
LAT, POST = math.pi, math.radians(250)
pinV(1190, onEll(RVc, RVr, 0.5, 0.92), isRV)                     # paIdRVapex, paIdRVa
pinV(1657, onEll(RVc, RVr, 0.0, 0.6), isRV)                      # paIdRVlatdist
pinV(1742, onEll(RVc, RVr, 0.0, 0.25), isRV)                     # paIdRVlatprox
pinV(2059, onEll(RVc, RVr, 0.8, 0.45), isRV)                     # paIdRVb (ICD coil)
pinV(404, onEll(LVc, LVr, USE, 0.5), lambda i: vreg[i] == SE)    # paIdRVsept
pinV(6971, onEll(LVc, LVr, 0.0, 1.0), isLV)                      # paIdLVapex, paIdDef
pinV(6195, onEll(LVc, LVr, math.radians(120), 0.5), isLV)        # paIdLVendo
pinV(6723, onEll(LVc, LVr, LAT, 0.55), lambda i: vreg[i] == LP)  # paIdLPur
for id_, ph, h in ((7755, LAT, 0.2), (7499, LAT, 0.35), (7498, LAT, 0.5), (7467, LAT, 0.7),
		(7469, POST, 0.2), (7512, POST, 0.35), (7911, POST, 0.5), (7470, POST, 0.7)):
	pinV(id_, onEll(LVc, LVr, ph, h), isLV)                      # paIdLVLAT*, paIdLVPOST*
vgroup = {RV: 0, RP: 0, SE: 1, LV: 2, LP: 2}
vids = order(nV, lambda i: (vgroup[vreg[i]], round(vh[i], 3), vph[i]), vpin)
vinv, vI, vD, vC = hoodRows(vp, vhd, vids, nV)
rows = []
for i in range(nV):
	c = vinv[i]
	w, d = world(vp[c]), vd[c]
	f = [0]*8
	f[{RV: 0, LV: 1, SE: 2, RP: 5, LP: 6}[vreg[c]]] = 1
	if pap.get(c) == "RPM": f[3] = 1
	if pap.get(c) == "LPM": f[4] = 1
	f[7] = 1 if vp[c][2] <= LVc[2] else 0
	# cA 0 (every cell may take a lead); dens column = depth, so cD = 1 at the base, 0 at the apex
	rows.append(" ".join([fmt(-w[0]), fmt(w[1]), fmt(w[2]), fmt(-d[0], 4), fmt(d[1], 4), fmt(d[2], 4), "0", fmt(vh[c])]+[str(x) for x in f]))
write("v/vf_20", nV, rows)
write("v/vhdI_20", None, vI)
write("v/vhdD_20", None, vD)
write("v/vhdCS_20", None, vC)
vgrid = Grid(vp, 3.0)

# =====================================================================================
# ATRIA
RAc, RAr = (14.0, 24.0, 1.0), (17.0, 19.0, 17.0)
LAc, LAr = (-12.0, 27.0, -12.0), (19.0, 16.0, 16.0)
(aRA, aLA, aSA, aAV, aCT, aFP, aSP, aCS, aFO, aIS, aAA, aSE) = range(12)

def hole(p, c, r, d, lim):
	return dot(unit(sub(p, c)), unit(d)) > lim

ap, ad, areg = [], [], []
for p, d, ri, ph, th in shell(RAc, RAr, S, 0.0, math.pi):
	if inside(p, LAc, LAr) < (1.0+0.6*S/LAr[0])**2:
		continue
	if hole(p, RAc, RAr, (0, 1, 0), 0.9) or hole(p, RAc, RAr, (0, -0.75, -0.66), 0.9) or hole(p, RAc, RAr, (-0.35, -0.8, 0.5), 0.85):
		continue       # SVC, IVC and tricuspid openings
	ap.append(p); ad.append(d); areg.append(aRA)
for p, d, ri, ph, th in shell(LAc, LAr, S, 0.0, math.pi):
	if hole(p, LAc, LAr, (0.2, -0.9, 0.3), 0.85):
		continue       # mitral opening
	ap.append(p); ad.append(d); areg.append(aSE if inside(p, RAc, RAr) < 1.0 else aLA)
nSheet = len(ap)
ahd0 = hoods(ap, [0]*nSheet, 1.9*S)

def nearA(q, ok=lambda i: True):
	return nearest(ap[:nSheet], q, ok)

def strip(a, b, reg, keep):
	pth = path(ap, ahd0, a, b)
	cells = set(pth)
	for c in pth:
		for j in ahd0[c][:4]:
			if j > -1:
				cells.add(j)
	for c in cells:
		if areg[c] in keep:
			areg[c] = reg
	return pth

isRAw = lambda i: areg[i] == aRA
# sinus node and crista terminalis
saSeed = nearA(add(RAc, (0.55*RAr[0], 0.7*RAr[1], -0.45*RAr[2])), isRAw)
for i in range(nSheet):
	if areg[i] == aRA and dist(ap[i], ap[saSeed]) < 3.2:
		areg[i] = aSA
ctEnd = nearA(add(RAc, (0.55*RAr[0], -0.55*RAr[1], -0.6*RAr[2])), isRAw)
strip(saSeed, ctEnd, aCT, (aRA,))
# septum: fossa ovalis in its middle; AV node below its lowest cell
seCells = [i for i in range(nSheet) if areg[i] == aSE]
seMid = mul((sum(ap[i][0] for i in seCells), sum(ap[i][1] for i in seCells), sum(ap[i][2] for i in seCells)), 1.0/len(seCells))
for i in seCells:
	if dist(ap[i], seMid) < 4.0:
		areg[i] = aFO
sBot = min(seCells, key=lambda i: ap[i][1])
# fast pathway from the anterior rim of the fossa down to sBot; slow pathway from the CS ostium
fpStart = nearA(add(seMid, (2.0, -3.0, 5.5)), lambda i: areg[i] in (aSE, aRA))
fpPath = strip(fpStart, sBot, aFP, (aSE, aRA, aLA))
areg[sBot] = aFP
csOs = nearA(add(RAc, (-0.5*RAr[0], -0.62*RAr[1], -0.55*RAr[2])), isRAw)
spEnd = nearA(add(ap[sBot], (1.5, 0.0, -2.0)), lambda i: i != sBot and areg[i] in (aRA, aSE, aLA))
strip(csOs, spEnd, aSP, (aRA, aSE, aLA))
areg[spEnd] = aSP
# cavotricuspid isthmus
isA = nearA(add(RAc, (0.1*RAr[0], -0.85*RAr[1], -0.3*RAr[2])), isRAw)
isB = nearA(add(RAc, (0.15*RAr[0], -0.8*RAr[1], 0.35*RAr[2])), isRAw)
strip(isA, isB, aIS, (aRA,))

# coronary sinus: a ribbon from the ostium along the posterior AV groove below the LA
cs0 = ap[csOs]
ring = []
for k in range(44):
	a = math.radians(320-k*3.0)         # medial-posterior round to lateral (0 medial, 270 posterior)
	ring.append((LAc[0]+1.08*LAr[0]*math.cos(a), LAc[1]-0.72*LAr[1], LAc[2]+1.08*LAr[2]*math.sin(a)))
csLine = [lerp(cs0, ring[0], t/6.0) for t in range(6)]+ring
pts = [csLine[0]]
for q in csLine[1:]:
	while dist(pts[-1], q) >= S:
		pts.append(add(pts[-1], mul(unit(sub(q, pts[-1])), S)))
for k in range(1, len(pts)):
	t = unit(sub(pts[k], pts[k-1]))
	for w in (-0.5, 0.5):
		ap.append(add(pts[k], (0.0, w*S, 0.0))); ad.append(t); areg.append(aCS)

# AV node: a ribbon of 3 x 20 cells from below sBot towards the top of the ventricular septum
hisTop = add(onEll(LVc, LVr, USE, 0.0), (0.0, 1.0, 0.0))
avA = add(ap[sBot], mul(unit(sub(hisTop, ap[sBot])), 1.0))
avB = lerp(ap[sBot], hisTop, 0.8)
avAx = unit(sub(avB, avA))
avSide = unit((avAx[2], 0.0, -avAx[0]))
avCells = {}
for r in range(20):
	for w in range(3):
		q = add(lerp(avA, avB, r/19.0), mul(avSide, (w-1)*0.8))
		avCells[(r, w)] = len(ap)
		ap.append(q); ad.append(avAx); areg.append(aAV)
nA = len(ap)
agroups = [1 if areg[i] == aAV else 0 for i in range(nA)]
ahd = hoods(ap, agroups, 1.9*S)

apin = {}
def pinA(id_, c):
	apin[c] = id_
pinA(1, saSeed)                              # SAid
pinA(53, avCells[(0, 1)])                    # AVstartFP
pinA(59, avCells[(0, 0)])                    # AVstartSP
pinA(70, avCells[(10, 1)])                   # AVid
pinA(48, avCells[(19, 1)])                   # AVend
pinA(130, sBot)                              # FPend
pinA(358, spEnd)                             # SPend
for id_, q, ok in ((1740, add(RAc, (0.85*RAr[0], 0.35*RAr[1], 0.3*RAr[2])), isRAw),          # paIdRA1
		(305, add(RAc, (0.6*RAr[0], 0.0, 0.75*RAr[2])), isRAw),                               # paIdRA2
		(2212, add(LAc, (0.0, LAr[1], 0.0)), lambda i: areg[i] == aLA),                        # LAid
		(3778, add(LAc, (-0.95*LAr[0], -0.3*LAr[1], 0.0)), lambda i: areg[i] == aLA),          # LAAid, paIdLA
		(4082, add(LAc, (0.0, 0.5*LAr[1], -0.85*LAr[2])), lambda i: areg[i] == aLA)):          # LAPVid
	pinA(id_, nearest(ap, q, lambda i: i not in apin and ok(i)))
agroup = {aSA: 0, aAV: 1, aFP: 2, aSP: 3, aCT: 4, aIS: 5, aRA: 6, aSE: 7, aFO: 8, aCS: 9, aLA: 10}
aids = order(nA, lambda i: (agroup[areg[i]], round(ap[i][1], 2), ap[i][0]), apin)
ainv, aI, aD, aC = hoodRows(ap, ahd, aids, nA)
rows = []
for i in range(nA):
	c = ainv[i]
	w, d = world(ap[c]), ad[c]
	# RA LA SA AV CT FP SP CS FO IS AA SE B
	f = [0]*13
	f[{aRA: 0, aLA: 1, aSA: 2, aAV: 3, aCT: 4, aFP: 5, aSP: 6, aCS: 7, aFO: 8, aIS: 9, aSE: 11}[areg[c]]] = 1
	ctr = RAc if areg[c] in (aRA, aSA, aCT, aIS) else LAc
	f[12] = 1 if ap[c][2] <= ctr[2] else 0
	rows.append(" ".join([fmt(-w[0]), fmt(w[1]), fmt(w[2]), fmt(-d[0], 4), fmt(d[1], 4), fmt(d[2], 4)]+[str(x) for x in f]))
write("a/af_20", nA, rows)
write("a/ahdI_20", None, aI)
write("a/ahdD_20", None, aD)
write("a/ahdCS_20", None, aC)

# =====================================================================================
# CONDUCTION SYSTEM: 0-7 His, 8-57 RBB, 58-97 left bundle (93-97 LBB), 98-146 LAF, 147-222 LPF
def septum(h, off, ph=USE):
	return onEll(LVc, (LVr[0]+off, LVr[1], LVr[2]+off), ph, h)

ct = []          # (pos, flags HI RBB LABB LPBB, pHood side)
hisA = lerp(avB, hisTop, 0.5)
hisB = septum(0.04, 0.0)
for k in range(8):
	ct.append((lerp(hisA, hisB, k/7.0), (1, 0, 0, 0), None))
for k in range(50):
	t = k/49.0
	if t < 0.8:
		q = septum(0.06+0.72*t/0.8, 1.6)
	else:
		q = lerp(septum(0.78, 1.6), onEll(RVc, RVr, USE+1.2, 0.62), (t-0.8)/0.2)
	ct.append((q, (0, 1, 0, 0), "R"))
for k in range(40):
	ct.append((septum(0.05+0.25*k/39.0, -1.6), (0, 0, 1, 0), None))
for k in range(49):
	t = (k+1)/49.0
	ct.append((septum(0.3+0.35*t, -1.6, USE+1.9*t), (0, 0, 1, 0), "L"))
for k in range(76):
	t = (k+1)/76.0
	ct.append((septum(0.3+0.4*t, -1.6, USE-2.0*t), (0, 0, 0, 1), "L" if k >= 30 else None))
nIC = len(ct)
cthd = []
for i in range(nIC):
	nb = []
	if i in (8, 58):
		nb.append(7)
	elif i == 98 or i == 147:
		nb.append(97)
	elif i > 0:
		nb.append(i-1)
	if i == 7:
		nb += [8, 58]
	elif i == 97:
		nb += [98, 147]
	elif i not in (57, 146, 222):
		nb.append(i+1)
	cthd.append(nb+[-1]*(4-len(nb)))
rows = []
for i in range(nIC):
	q, fl, side = ct[i]
	a, b = ct[max(i-1, 0)][0], ct[min(i+1, nIC-1)][0]
	if i in (57, 146, 222):
		b = q
	d = unit(sub(b, a))
	ph = -1
	if side == "R":
		ph = vids[nearest(vp, q, lambda j: vreg[j] == RP)]
	elif side == "L":
		ph = vids[nearest(vp, q, lambda j: vreg[j] == LP)]
	vn = nearest(vp, q, lambda j: not vP[j])
	vh_ = vids[vn] if dist(vp[vn], q) < 5.0 else -1
	w = world(q)
	rows.append(" ".join([fmt(-w[0]), fmt(w[1]), fmt(w[2]), fmt(-d[0], 4), fmt(d[1], 4), fmt(d[2], 4), str(ph), str(vh_)]+[str(x) for x in fl]))
write("ct/ctf_6", nIC, rows)
write("ct/cthdI_6", None, [" ".join(str(j) for j in r) for r in cthd])

# =====================================================================================
# CELL TEMPLATES
def ramp(knots, n):
	out = []
	for i in range(n):
		for (x0, y0), (x1, y1) in zip(knots, knots[1:]):
			if x0 <= i <= x1:
				out.append(y0+(y1-y0)*(i-x0)/(x1-x0))
				break
	return out
# action potential, 1 sample/ms, 0 = -90 mV, 1 = +20 mV: upstroke, notch, plateau, repolarisation
ap0 = ramp([(0, 0.0), (1, 0.6), (3, 0.95), (7, 1.0), (20, 0.88), (30, 0.84), (128, 0.78), (166, 0.35), (199, 0.0)], 200)
write("cell/ap0", len(ap0), [fmt(x, 4) for x in ap0])
con = [math.sin(math.pi*i/99.0)**2 for i in range(100)]
write("cell/con2", len(con), [fmt(x, 4) for x in con])
# sinus node, one 800 ms cycle in -1..1: diastolic depolarisation, upstroke, repolarisation
sa = ramp([(0, -1.0), (700, 0.2), (720, 1.0), (740, 0.9), (799, -1.0)], 800)
write("cell/SA", len(sa), [fmt(x, 4) for x in sa])

# =====================================================================================
# CORONARY TREE: LMCA 0-9, LCX 10-99, LAD 100-249, RCA 250-449, PDA 450-549 (Global.isch*id / 3)
def onSurf(c, r, ph, h, out=2.0):
	return onEll(c, (r[0]+out, r[1]+out, r[2]+out), ph, h)
antIns = USE+1.0
postIns = USE-1.0
branches = [
	(10, lambda t: lerp(add(onSurf(LVc, LVr, USE+0.3, 0.0), (0, 4, 0)), onSurf(LVc, LVr, antIns, 0.02), t), -1),
	(90, lambda t: onSurf(LVc, LVr, antIns+t*(2*math.pi-2.0-0.2), 0.04), 9),
	(150, lambda t: onSurf(LVc, LVr, antIns, 0.04+0.94*t), 9),
	(200, lambda t: onSurf(RVc, RVr, antIns-0.3-t*2.6, 0.04), -1),
	(100, lambda t: onSurf(LVc, LVr, postIns, 0.04+0.66*t), 449)]
tp, tb, prim = [], [], []
for b, (n, f, att) in enumerate(branches):
	prim.append("%d %d %d" % (len(tp), len(tp)+n-1, att))
	for k in range(n):
		tp.append(f(k/(n-1.0)))
		tb.append(b)
write("ca/caTreePnt", len(tp), [str(b) for b in tb])
write("ca/caTreePrim", len(prim), prim)
hie = [[1, 2], [], [], [4], []]
write("ca/caTreeHie", len(prim), [" ".join(str(x) for x in (h+[-1]*(10-len(h)))) for h in hie])
tgrid = Grid(tp, 6.0)
rows = []
for i in range(nV):
	c = vinv[i]
	n2 = tgrid.near(vp[c], 2)
	d1, d2 = dist(vp[c], tp[n2[0]]), dist(vp[c], tp[n2[1]])
	s_ = d1+d2 if d1+d2 > 0 else 1.0
	rows.append("%d %d %s %s" % (n2[0], n2[1], fmt(d1/s_), fmt(d2/s_)))
write("ca/bloodSupply", 2, rows)
write("ca/caSPnt", 3*len(tp), [str(v//3) for v in range(3*len(tp))])

# =====================================================================================
# HOODS: lead wires (8 cells at each lead site) and the process scene's shells and scars (6 cells)
def vrow(c, k):
	return " ".join(str(vids[j]) for j in vgrid.near(vp[c], k))
for fn, id_ in (("wire_1_apex_vhood", 1190), ("wire_1_lat_vhood", 1657), ("wire_1_sept_vhood", 404),
		("wire_3_lat_vhood", 7467), ("wire_3_post_vhood", 7470)):
	write("v/"+fn, 1, [vrow(vinv[id_], 8)])
agrid = Grid(ap, 3.0)
def shellRows(pos, grid, cells, ids):
	# every third cell of the shell with its 6 nearest cells of that shell
	cs = set(cells)
	return [" ".join(str(ids[j]) for j in grid.near(pos[c], 6, lambda j: j in cs)) for c in cells[::3]]
laCells = [c for c in sorted(range(nA), key=lambda c: aids[c]) if areg[c] in (aLA, aSE, aFO)]
raCells = [c for c in sorted(range(nA), key=lambda c: aids[c]) if areg[c] in (aRA, aSA, aCT, aIS, aFP, aSP)]
write("psa/OBRINIACase1_LAhood", len(laCells[::3]), shellRows(ap, agrid, laCells, aids))
write("psa/OBRINIACase1_RAhood", len(raCells[::3]), shellRows(ap, agrid, raCells, aids))
lvCells = [vinv[i] for i in range(nV) if vgroup[vreg[vinv[i]]] > 0]
rvCells = [vinv[i] for i in range(nV) if vgroup[vreg[vinv[i]]] == 0]
for fn, cells in (("OBRINIACase1_LVhood", lvCells), ("OBRINIACase1_RVhood", rvCells), ("VH1_LV_hood", lvCells), ("VH1_RV_hood", rvCells)):
	write("psv/"+fn, len(cells[::3]), shellRows(vp, vgrid, cells, vids))
for k, (ph, h) in enumerate(((USE+1.4, 0.75), (math.radians(270), 0.5), (LAT, 0.4), (USE, 0.6))):
	q = onEll(LVc, LVr, ph, h)
	for fn, rad in (("scarSur", 10.0), ("scarCore", 5.0)):
		cells = [vinv[i] for i in range(nV) if dist(vp[vinv[i]], q) < rad]
		write("psv/VH%d_%s_hood" % (k+1, fn), len(cells), [vrow(c, 6) for c in cells])

with open(os.path.join(OUT, "model.stamp"), "w") as f:
	f.write("%d %d %d\n" % (nA, nIC, nV))
